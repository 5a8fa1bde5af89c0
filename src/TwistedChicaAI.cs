/*
 * Drives a character tied to the music box on Cameras. Start fills Cameras.musicBoxBattery, passes
 * chicaAI as its drain setting and starts Cameras.MusicBox even when chicaAI is 0. Move then waits
 * for the battery to fall below 1 and for the flashlight, shows the character and jumpscares three
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TwistedChicaAI : MonoBehaviour
{
    /// <summary>
    /// 0 puts the character in view at (0, 50, -50); any other value moves it far away.
    /// </summary>
    public static int stepsAway = 0;
    public static bool jumpscare;
    public GameObject Jumpscare;
    public AudioSource JumpscareSound;
    public GameObject PitchBlack;
    public GameObject Flashlight;

    IEnumerator Move()
    {
        stepsAway = 1;
        yield return new WaitUntil(() => Cameras.musicBoxBattery < 1);
        // These waits pass in order: a drained battery does nothing until the flashlight object is
        // active.
        yield return new WaitUntil(() => Flashlight.activeSelf);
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
        stepsAway = 1;
        Cameras.musicBoxBattery = 300;
        Cameras.musicBoxBatteryDiff = LevelManager.chicaAI;
        StartCoroutine(Cameras.MusicBox());
        if (LevelManager.chicaAI > 0)
        {
            StartCoroutine(Move());
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (stepsAway == 0)
        {
            transform.position = new Vector3(0f, 50f, -50f);
        }
        else
        {
            transform.position = new Vector3(-1000f, -1000f, -1000f);
        }
    }
}
