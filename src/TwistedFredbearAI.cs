/*
 * Brings a character out after enough heater time. Update starts one Heating coroutine per heater
 * use, which builds up heat. Move waits until heat reaches 100 / fredbearAI, plays the object's
 * Animation, shows the character and jumpscares about six seconds later. The heat total carries
 * over between heater uses and resets only when Move starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TwistedFredbearAI : MonoBehaviour
{
    int stepsAway;
    public static bool jumpscare = false;
    int heat = 0;
    int heatingRunning = 0;
    public GameObject Jumpscare;
    public AudioSource JumpscareSound;
    public GameObject PitchBlack;

    IEnumerator Move()
    {
        stepsAway = 0;
        heat = 0;
        // fredbearAI 5 needs 20 heat, about 20 seconds of heater time spread over any number of
        // uses.
        yield return new WaitUntil(() => heat >= (100/LevelManager.fredbearAI));
        GetComponent<Animation>().Play();
        stepsAway = 1;
        // From appearance to the jumpscare takes 3 + 3 seconds, then the 0.7-second flicker.
        yield return new WaitForSeconds(3f);
        if (stepsAway == 1)
        {
            yield return new WaitForSeconds(3f);
            jumpscare = true;
            StartCoroutine(Scare());
            PitchBlack.SetActive(true);
            yield return new WaitForSeconds(0.2f);
            PitchBlack.SetActive(false);
            yield return new WaitForSeconds(0.2f);
            PitchBlack.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            PitchBlack.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            PitchBlack.SetActive(true);
            yield return new WaitForSeconds(0.05f);
            PitchBlack.SetActive(false);
            yield return new WaitForSeconds(0.05f);
            PitchBlack.SetActive(true);
            Jumpscare.SetActive(true);
        }
        else
        {
            StopCoroutine(Move());
            StartCoroutine(Move());
        }
    }

    /// <summary>
    /// Adds one heat per second while the heater stays on, then clears heatingRunning so Update can
    /// start it again on the next heater use.
    /// </summary>
    IEnumerator Heating()
    {
        while (Cameras.heaterIsOn)
        {
            // Heat is added after the wait even if the heater went off during it, so 2.5 seconds
            // of heater gives 3 heat.
            yield return new WaitForSeconds(1f);
            heat++;
        }
        if (Cameras.heaterIsOn == false)
        {
            StopCoroutine(Heating());
            heatingRunning = 0;
        }
    }
    IEnumerator Scare()
    {
        yield return new WaitForSeconds(0.7f);
        JumpscareSound.Play();
        // Scene 0 loads 2.2 seconds after the scare begins.
        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadScene(0);
    }


    // Start is called before the first frame update
    void Start()
    {
        stepsAway = 0;
        heat = 0;
        if (LevelManager.fredbearAI > 0)
        {
            StartCoroutine(Move());
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (stepsAway == 1)
        {
            // stepsAway 1 puts the character in view; any other value parks it far away.
            transform.position = new Vector3(100f, 50f, -265f);
        }
        else
        {
            transform.position = new Vector3(-1000f, -1000f, 1000f);
        }

        // heatingRunning keeps more than one Heating coroutine from running at once.
        if (Cameras.heaterIsOn && heatingRunning == 0)
        {
            heatingRunning = 1;
            StartCoroutine(Heating());
        }
    }
}
