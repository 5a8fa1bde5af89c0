/*
 * Moves one character between a hidden spot and the office. Move waits for the tablet, then for a
 * delay that shrinks as LevelManager.bonnieAI grows, a sound and FrontDoor becoming active, then
 * shows the character; Update places it from stepsAway each frame. If the door object is still
 * active two seconds later, the jumpscare follows. Otherwise the door is set active again and Move
 * starts over.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;

using UnityEngine.SceneManagement;



public class TwistedBonnieAI : MonoBehaviour

{

    int stepsAway;

    public GameObject FrontDoor;

    public GameObject Jumpscare;

    public AudioSource JumpscareSound;

    public static bool jumpscare = false;

    public GameObject PitchBlack;

    public GameObject Static;



    IEnumerator Move()

    {
        stepsAway = 2;
        yield return new WaitUntil(() => Cameras.tabletActive);
        // A higher AI value means a shorter wait: bonnieAI 4 gives 30 seconds.
        yield return new WaitForSeconds(120 / LevelManager.bonnieAI);
        gameObject.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(5.5f);
        yield return new WaitUntil(() => FrontDoor.activeSelf);
        stepsAway = 1;

        yield return new WaitForSeconds(2f);
        // Restarting launches a fresh Move; this run has nothing left after the branch and ends.
        if (FrontDoor.activeSelf == false)
        {
            FrontDoor.SetActive(true);
            StopCoroutine(Move());
            StartCoroutine(Move());
        }
        else
        {
            stepsAway = 2;
            yield return new WaitForSeconds(3f);

            jumpscare = true;
            StartCoroutine(Scare());
            // The flicker steps add up to 0.7 seconds, the same as Scare's first wait, so the
            // sound starts as the jumpscare image appears.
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
    }
    IEnumerator Scare()

    {
        yield return new WaitForSeconds(0.7f);

        JumpscareSound.Play();

        yield return new WaitForSeconds(0.6f);

        // Scene 0 loads 1.3 seconds after the scare begins.
        SceneManager.LoadScene(0);

    }

    // Start is called before the first frame update

    void Start()

    {
        stepsAway = 2;
        if (LevelManager.bonnieAI > 0)

        {

            StartCoroutine(Move());

        }

    }



    // Update is called once per frame

    void Update()

    {
        if (stepsAway == 2)
        {
            transform.position = new Vector3(0f, 1000f, 2000f);
        }
        if (stepsAway == 1)
        {
            transform.position = new Vector3(0f, 0f, 0f);
        }

    }

}
