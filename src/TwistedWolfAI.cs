/*
 * Brings a character to the office door and lets an audio action send it away. Move waits 300 /
 * wolfAI seconds and for FrontDoor to be active, shows the character, then gives a window of 150 /
 * wolfAI + 3 seconds. If Back has set stepsAway to 2 in that time, Move restarts; otherwise the
 * door object is turned off and the jumpscare follows. Update shows camPos only while the tablet
 * views camera 3 at stage 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TwistedWolfAI : MonoBehaviour
{
	int stepsAway;
    public static bool jumpscare = false;
	public GameObject FrontDoor;
	public GameObject Jumpscare;
	public AudioSource JumpscareSound;
	public GameObject camPos;
	public GameObject PitchBlack;
	public GameObject Static;



    IEnumerator Move()
    {
        stepsAway = 2;
        yield return new WaitForSeconds(300 / LevelManager.wolfAI);
        if (Cameras.tabletActive)
        {
            StartCoroutine(StaticLoad());
        }
        yield return new WaitUntil(() => FrontDoor.activeSelf);
        stepsAway = 1;

        // Division comes before adding 3: wolfAI 10 gives 30 seconds earlier and 18 seconds here.
        yield return new WaitForSeconds(150/LevelManager.wolfAI + 3);
        if (stepsAway == 2)
        {
            StopCoroutine(Move());
            StartCoroutine(Move());
        }
        else
        {
			FrontDoor.SetActive(false);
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
        yield return new WaitForSeconds(0.5f);
				Static.SetActive(false);
        StopCoroutine(StaticLoad());

    }
	IEnumerator Back()
	{
		yield return new WaitForSeconds(2f);
    if (Cameras.tabletActive)
    {
			StartCoroutine(StaticLoad());
    }
		// Set whatever the current stage is; during Move's first waits the value is later
		// overwritten by stage 1.
		stepsAway = 2;
	}

    /// <summary>
    /// Acts only when Cameras.audioIsPlaying is false and the character is enabled. Back takes two
    /// seconds, so the call must come at least two seconds before the window ends.
    /// </summary>
    public void AudioPlayed()
    {
        if (Cameras.audioIsPlaying == false)
        {
            if (LevelManager.wolfAI > 0)
            {
                StartCoroutine(Back());
            }
        }
    }
    void Start()
    {
        // When enabled, Move sets 2 right away; when disabled, stepsAway stays 0 and the character
        // stays hidden.
        stepsAway = 0;
        if (LevelManager.wolfAI > 0)
        {
            StartCoroutine(Move());
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (stepsAway == 2 && Cameras.tabletActive == true)
        {
            if (Cameras.currentIndex == 3)
            {
                transform.position = new Vector3(0f, 1000f, 1000f);
                camPos.SetActive(true);
            }
            else
            {
                transform.position = new Vector3(0f, 1000f, 1000f);
                camPos.SetActive(false);
            }
        }
        else if (stepsAway == 2 && Cameras.tabletActive == false)
            {
                transform.position = new Vector3(0f, 1000f, 1000f);
                camPos.SetActive(false);
            }
        if (stepsAway == 1)
        {
            transform.position = new Vector3(62.5f, 50f, -135f);
            camPos.SetActive(false);
        }
        else if (stepsAway == 0)
        {
            transform.position = new Vector3(0f, 1000f, 1000f);
            camPos.SetActive(false);
        }
    }
}
