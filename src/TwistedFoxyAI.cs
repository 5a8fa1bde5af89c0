/*
 * Advances a character through four stages toward the office and shows its progress on camera 7.
 * Move steps stepsAway from 4 down to 1, with delays from foxyAI, then gives a ten-second window.
 * Update turns on the matching step object while the tablet views camera 7. Turning the heater on
 * at stage 1 plays a sound and sends the character back to 4, which Move sees and restarts on;
 * otherwise the jumpscare follows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TwistedFoxyAI : MonoBehaviour
{
	public static int stepsAway = 0;
    public static bool jumpscare;
	public GameObject Jumpscare;
	public AudioSource JumpscareSound;
	public GameObject PitchBlack;

	public GameObject Static;
	public GameObject step1;
	public GameObject step2;
	public GameObject step3;
	public GameObject step4;


    IEnumerator Move()
    {
        stepsAway = 4;
        // Each stage wait is 100 / foxyAI seconds: foxyAI 10 gives 10 seconds per stage and 30
        // before stage 1.
        yield return new WaitForSeconds(100 / LevelManager.foxyAI);
        stepsAway = 3;
        yield return new WaitForSeconds(100 / LevelManager.foxyAI);
        stepsAway = 2;
        yield return new WaitForSeconds(100 / LevelManager.foxyAI);
        // Static flashes only if the tablet is up at the moment stage 1 is reached.
        if (Cameras.tabletActive)
        {
					StartCoroutine(StaticLoad());
        }
        stepsAway = 1;
        yield return new WaitForSeconds(10f);
        // Only Update's heater check at stage 1 sets 4; using the heater at earlier stages changes
        // nothing.
        if (stepsAway == 4)
        {
            StopCoroutine(Move());
            StartCoroutine(Move());
        }
        else
        {
            stepsAway = 0;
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
    }
    IEnumerator Scare()
    {
        yield return new WaitForSeconds(0.7f);
        JumpscareSound.Play();
        yield return new WaitForSeconds(0.6f);
        SceneManager.LoadScene(0);
    }
    IEnumerator StaticLoad()
    {
				Static.SetActive(true);
        // The static stays up for half a second.
        yield return new WaitForSeconds(0.5f);
				Static.SetActive(false);
        StopCoroutine(StaticLoad());

    }

    // Start is called before the first frame update
    void Start()
    {
        stepsAway = 0;
        if (LevelManager.foxyAI > 0)
        {
            StartCoroutine(Move());
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Step objects change only while the tablet shows camera 7. With the tablet down or on
        // another camera they keep their last state.
        if (stepsAway == 4)
        {
            if (Cameras.tabletActive)
            {
                if (Cameras.currentIndex == 7)
                {
                    step1.SetActive(true);
                    step2.SetActive(false);
                    step3.SetActive(false);
                    step4.SetActive(false);
                }
            }
        }
        if (stepsAway == 3)
        {
            if (Cameras.tabletActive)
            {
                if (Cameras.currentIndex == 7)
                {
                    step1.SetActive(false);
                    step2.SetActive(true);
                    step3.SetActive(false);
                    step4.SetActive(false);
                }
            }
        }
        if (stepsAway == 2)
        {
            if (Cameras.tabletActive)
            {
                if (Cameras.currentIndex == 7)
                {
                    step1.SetActive(false);
                    step2.SetActive(false);
                    step3.SetActive(true);
                    step4.SetActive(false);
                }
            }
        }
        if (stepsAway == 1)
        {
            if (Cameras.tabletActive)
            {
                if (Cameras.currentIndex == 7)
                {
                    step1.SetActive(false);
                    step2.SetActive(false);
                    step3.SetActive(false);
                    step4.SetActive(true);
                }
            }
        }
        // Stage 0 hides all four step objects whether or not the tablet is up.
        if (stepsAway == 0)
        {
            step1.SetActive(false);
            step2.SetActive(false);
            step3.SetActive(false);
            step4.SetActive(false);
        }

        // Checked every frame, so the reset happens on the first frame the heater is on during the
        // ten-second window.
        if (Cameras.heaterIsOn && stepsAway == 1)
        {
            gameObject.GetComponent<AudioSource>().Play();
            stepsAway = 4;
        }
    }
}
