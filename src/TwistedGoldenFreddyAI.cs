/*
 * Makes a character appear once the tablet has been raised and lowered, and punishes not raising
 * it again quickly. After 100 / goldenfreddyAI seconds, Move waits for a full tablet raise and
 * lower, then shows the character. Update sends it back to 2 if the tablet comes up while it is
 * shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TwistedGoldenFreddyAI : MonoBehaviour
{
    int stepsAway;
    public GameObject Jumpscare;
    public AudioSource JumpscareSound;
    public static bool jumpscare = false;
    public GameObject PitchBlack;


    IEnumerator Move()
    {
        stepsAway = 2;



        yield return new WaitForSeconds(100 / LevelManager.goldenfreddyAI);

        yield return new WaitUntil(() => Cameras.tabletActive);
        yield return new WaitUntil(() => Cameras.tabletActive == false);

        stepsAway = 1;


        yield return new WaitForSeconds(2f);
        // If the tablet comes up within 2 seconds of the appearance, stepsAway is 2 and Move
        // starts over. Otherwise the character hides at 0, and the next tablet raise, at least 2
        // seconds later, triggers the jumpscare.
        if (stepsAway == 2)
        {
            StopCoroutine(Move());
            StartCoroutine(Move());
        }
        else
        {
            stepsAway = 0;
            yield return new WaitForSeconds(2f);
            yield return new WaitUntil(() => Cameras.tabletActive);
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
    }
    IEnumerator Scare()
    {
        yield return new WaitForSeconds(0.7f);
        JumpscareSound.Play();
        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadScene(0);

    }

    // Start is called before the first frame update
    void Start()
    {
        stepsAway = 2;
        if (LevelManager.goldenfreddyAI > 0)
        {
            StartCoroutine(Move());
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Stages 0 and 2 both park the character out of view.
        if (stepsAway == 1)
        {
            transform.position = new Vector3(-90f, -42.5f, -225f);
        }
        else
        {
            transform.position = new Vector3(0f, 1000f, 1000f);
        }

        // Only stage 1 is reset; at stage 0 raising the tablet no longer helps.
        if (Cameras.tabletActive)
        {
            if (stepsAway == 1)
            {
                stepsAway = 2;

            }
        }
    }
}
