/*
 * Wakes a character through generator use and shows it briefly before enabling the Distraction
 * object. Move adds mangleAI to awake each second the generator is on. At 200 it waits for the
 * flashlight, shows the character for five seconds, then hides it and turns Distraction on. Move
 * is started once, from Start, and does not restart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TwistedMangleAI : MonoBehaviour
{
    public static int stepsAway;
    int awake;
    public GameObject Flashlight;
    public GameObject Distraction;

    IEnumerator Move()
    {
        stepsAway = 2;
        while (awake < 200)
        {
            yield return new WaitForSeconds(1f);
            if (Cameras.powerGeneratorIsOn)
            {
                // mangleAI 10 needs 20 generator seconds, and they need not be consecutive.
                awake += LevelManager.mangleAI;
            }
        }
        yield return new WaitUntil(() => awake >= 200);
        yield return new WaitUntil(() => Flashlight.activeSelf);
        stepsAway = 1;
        yield return new WaitForSeconds(5f);
        stepsAway = 0;
        Distraction.SetActive(true);
    }

    // Start is called before the first frame update
    void Start()
    {
        Distraction.SetActive(false);
        stepsAway = 2;
        if (LevelManager.mangleAI > 0)
        {
            StartCoroutine(Move());
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (stepsAway == 2 || stepsAway == 0)
        {
            transform.position = new Vector3(1000f, 1000f, 1000f);
        }
        else if (stepsAway == 1)
        {
            transform.position = new Vector3(50f, 50f, -105f);
        }
    }
}
