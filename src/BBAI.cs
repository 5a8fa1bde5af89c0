/*
 * Runs a character that counts down from seven steps away to zero on a timer, and plays the
 * jumpscare at zero unless the heater is on during the last step. The Move coroutine writes the
 * shared stepsAway counter. Update reads it each frame to show the matching step image on camera
 * 7, and sends the character back to seven when Cameras.heaterIsOn is set at step 1. Move then
 * checks whether that reset happened. The static jumpscare flag is read by Cameras, which shuts
 * the tablet and flashlight once it turns true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BBAI : MonoBehaviour {

    /// <summary>
    /// Set only near the end of Move. Cameras.Start clears it for each new night, and
    /// Cameras.Update closes the tablet every frame while it is true.
    /// </summary>
    public static bool jumpscare = false;

    

    /// <summary>
    /// 7 is farthest, and 1 is the only step at which the heater can send the character back. 0
    /// means the attack is under way, and Update hides every step image.
    /// </summary>
    public static int stepsAway = 0;

    

    public GameObject Jumpscare;
    public AudioSource JumpscareSound;
    public GameObject PitchBlack;
    public GameObject Static;

    /// <summary>
    /// step1 to step7 map to stepsAway 7 down to 1. Update activates one of them and deactivates
    /// the other six while camera 7 is viewed.
    /// </summary>
    public GameObject step1; //7 steps away
    public GameObject step2; //6 steps away
    public GameObject step3; //5 steps away
    public GameObject step4; //4 steps away
    public GameObject step5; //3 steps away
    public GameObject step6; //2 steps away
    public GameObject step7; //1 steps away

    // Use this for initialization
    void Start () {
        // Reset here because the field is static and keeps its last value across scene loads. With
        // the character disabled it stays 0, so Update keeps every step image hidden.
        stepsAway = 0;

        // A level of 0 disables the character, which also keeps the divisions in Move from ever
        // running with a zero divisor.
        if (LevelManager.balloonboyAI > 0)
        {
            StartCoroutine(Move());
        }

    }

    IEnumerator Move()
    {
        stepsAway = 7;
        // Integer division: level 4 waits 75 / 4 = 18 s per step and level 20 waits 3 s. Six such
        // waits come before step 1, which is 108 s at level 4.
        yield return new WaitForSeconds(75 / LevelManager.balloonboyAI);
        stepsAway = 6;
        yield return new WaitForSeconds(75 / LevelManager.balloonboyAI);
        stepsAway = 5;
        yield return new WaitForSeconds(75 / LevelManager.balloonboyAI);
        stepsAway = 4;
        yield return new WaitForSeconds(75 / LevelManager.balloonboyAI);
        stepsAway = 3;
        yield return new WaitForSeconds(75 / LevelManager.balloonboyAI);
        stepsAway = 2;
        yield return new WaitForSeconds(75 / LevelManager.balloonboyAI);

        // The static burst plays only if the tablet is up at the moment the character moves to
        // step 1.
        if (Cameras.tabletActive == true)
        {
            StartCoroutine(StaticLoad());
        }

        stepsAway = 1;
        // This 3 s pause is the only time stepsAway is 1. In it, Update can reset the counter to 7
        // if the heater is on.
        yield return new WaitForSeconds(3);

        // A reset during the pause leaves 7 here. A fresh Move run then starts the countdown from
        // the top, and this run ends without reaching the jumpscare.
        if (stepsAway == 7)
        {
            StopCoroutine(Move());
            StartCoroutine(Move());
        }
        else
        {

        // From here the heater no longer helps, since Update resets only from 1. The value 0 also
        // hides all step images.
        stepsAway = 0;
        yield return new WaitForSeconds(3);
        // Raising the flag first lets Cameras shut the tablet at once. The flicker below lasts 0.7
        // s in total, and Jumpscare appears at its end.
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

     /// <summary>
     /// Runs alongside the end of Move. After 0.7 s it plays the sound, which lines up with the 0.7
     /// s flicker. Scene 0 loads 0.6 s later, 1.3 s after the flag was set.
     /// </summary>
     IEnumerator Scare()
     {

        yield return new WaitForSeconds(0.7f);
        JumpscareSound.Play();
        yield return new WaitForSeconds(0.6f);
        SceneManager.LoadScene(0);
     }

     /// <summary>
     /// Shows the Static overlay for 0.5 s when the character reaches step 1 while the tablet is
     /// open.
     /// </summary>
     IEnumerator StaticLoad()
     {
        Static.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        Static.SetActive(false);
        StopCoroutine(StaticLoad());
     }

    // Update is called once per frame
    void Update () {

        // With the tablet closed or another camera shown, the step images keep whatever state they
        // last had. Only stepsAway 0 clears them without checking the camera.
        if (stepsAway == 7)
        {
            if (Cameras.tabletActive == true)
            {
                // Index 7 is the camera on which Cameras.Update shows the vent map.
                if (Cameras.currentIndex == 7)
                {
                    step1.SetActive(true);
                    step2.SetActive(false);
                    step3.SetActive(false);
                    step4.SetActive(false);
                    step5.SetActive(false);
                    step6.SetActive(false);
                    step7.SetActive(false);
                }
            }
        }
        else if (stepsAway == 6)
        {
            if (Cameras.tabletActive == true)
            {
                if (Cameras.currentIndex == 7)
                {
                    step1.SetActive(false);
                    step2.SetActive(true);
                    step3.SetActive(false);
                    step4.SetActive(false);
                    step5.SetActive(false);
                    step6.SetActive(false);
                    step7.SetActive(false);
                }
            }

        }
        else if (stepsAway == 5)
        {
            if (Cameras.tabletActive == true)
            {
                if (Cameras.currentIndex == 7)
                {
                    step1.SetActive(false);
                    step2.SetActive(false);
                    step3.SetActive(true);
                    step4.SetActive(false);
                    step5.SetActive(false);
                    step6.SetActive(false);
                    step7.SetActive(false);
                }
            }
        }
        else if (stepsAway == 4)
        {
            if (Cameras.tabletActive == true)
            {
                if (Cameras.currentIndex == 7)
                {
                    step1.SetActive(false);
                    step2.SetActive(false);
                    step3.SetActive(false);
                    step4.SetActive(true);
                    step5.SetActive(false);
                    step6.SetActive(false);
                    step7.SetActive(false);
                }
            }

        }
        else if (stepsAway == 3)
        {
            if (Cameras.tabletActive == true)
            {
                if (Cameras.currentIndex == 7)
                {
                    step1.SetActive(false);
                    step2.SetActive(false);
                    step3.SetActive(false);
                    step4.SetActive(false);
                    step5.SetActive(true);
                    step6.SetActive(false);
                    step7.SetActive(false);
                }
            }

        }
        else if (stepsAway == 2)
        {
            if (Cameras.tabletActive == true)
            {
                if (Cameras.currentIndex == 7)
                {
                    step1.SetActive(false);
                    step2.SetActive(false);
                    step3.SetActive(false);
                    step4.SetActive(false);
                    step5.SetActive(false);
                    step6.SetActive(true);
                    step7.SetActive(false);
                }
            }

        }
        else if (stepsAway == 1)
        {
            if (Cameras.tabletActive == true)
            {
                if (Cameras.currentIndex == 7)
                {
                    step1.SetActive(false);
                    step2.SetActive(false);
                    step3.SetActive(false);
                    step4.SetActive(false);
                    step5.SetActive(false);
                    step6.SetActive(false);
                    step7.SetActive(true);
                }
            }

        }
        else if (stepsAway == 0)
        {
            step1.SetActive(false);
            step2.SetActive(false);
            step3.SetActive(false);
            step4.SetActive(false);
            step5.SetActive(false);
            step6.SetActive(false);
            step7.SetActive(false);
        }

        // Runs after the display code each frame. It needs stepsAway == 1, so the heater matters
        // only during Move's 3 s pause. Each reset plays this object's AudioSource once.
        if (Cameras.heaterIsOn == true && stepsAway == 1)
        {
            GetComponent<AudioSource>().Play();
            stepsAway = 7;
        }

    }
}
