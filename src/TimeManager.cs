/*
 * Runs the night clock and the power meter. Start resets the shared statics and schedules timer
 * once a second; each call advances one game minute, redraws the clock and takes this second's
 * drain off the static power. The drain comes from the toggles on Cameras and the two door-light
 * classes. Update copies power and powerInt into the slider and the percentage text every frame.
 * Reaching hour 6 loads scene 2.
 */
using System.Collections;

using System.Collections.Generic;


using UnityEngine;

using UnityEngine.UI;

using UnityEngine.SceneManagement;



public class TimeManager : MonoBehaviour

{

    public Text TimeDisplay;

    /// <summary>
    /// Minutes within the current hour; timer adds one per real second, so an hour lasts 60
    /// seconds.
    /// </summary>
    private int m = 0;

    public static int h = 0;



    public static float power;
    public Slider PowerDisplay;
    public Text PowerTextDisplay;
    float powerDrain;
    int powerInt;

	public GameObject Static;
	public AudioSource CameraBlip;
    

    /// <summary>
    /// Clears every character's static jumpscare flag, the camera index and the hour, because statics
    /// keep their values across scene reloads after a death.
    /// </summary>
    void Start()

    {

        InvokeRepeating("timer", 0, 1);
        h = 0;
        power = 100;
        PowerDisplay.value = power;

        TwistedFreddyAI.jumpscare = false;
        TwistedBonnieAI.jumpscare = false;
        TwistedWolfAI.jumpscare = false;
        TwistedFoxyAI.jumpscare = false;
        TwistedGoldenFreddyAI.jumpscare = false;
        BBAI.jumpscare = false;
        TwistedChicaAI.jumpscare = false;
        TwistedFredbearAI.jumpscare = false;
        Cameras.currentIndex = 0;

    }



    public void timer()
    {
        m += 1;
        // After the 60th call m returns to 0 and h goes from 0 to 1.
        if (m >= 60)
        {
            m = 0;
            h += 1;
            if (h >= 6)
            {
                CancelInvoke();
                // Keeps LevelManager.mainS alive through the load of scene 2.
                DontDestroyOnLoad(LevelManager.mainS);
                SceneManager.LoadScene(2);
            }
        }
        // Hours stay within 0 to 6, so one leading zero gives two digits: h 2 and m 5 show as
        // 02:05.
        string hStr = "0" + h.ToString();
        string mStr = m.ToString();
        if (m < 10)
        {
            mStr = "0" + mStr;
        }
        TimeDisplay.text = hStr + ":" + mStr;

        // Read before this tick's drain and truncated, so 99.75 shows as 99 until the next tick.
        powerInt = (int)power;
        if (power > 0)
        {
            powerDrain = 0f;
            if (Cameras.tabletActive)
            {
                powerDrain += 0.25f;
            }
            if (Cameras.audioIsPlaying)
            {
                powerDrain += 0.25f;
            }
            if (Cameras.heaterIsOn)
            {
                powerDrain += 0.5f;
            }
            if (Cameras.flashlightIsOn)
            {
                powerDrain += 0.25f;
            }
            if (DoorLightLeft.leftLight)
            {
                powerDrain += 0.25f;
            }
            if (DoorLightRight.rightLight)
            {
                powerDrain += 0.25f;
            }
            // The generator takes 0.25 off any non-zero drain. Tablet plus heater drains 0.75, or
            // 0.5 with the generator on.
            if (Cameras.powerGeneratorIsOn)
            {
                if (powerDrain > 0)
                {
                    powerDrain -= 0.25f;
                }
            }
            power -= powerDrain;
            // Once power reaches 0 it stays there, and the whole drain block is skipped.
            if (power <= 0)
            {
                power = 0;
            }
        }
    }



	


    IEnumerator StaticLoad()
    {
        Static.SetActive(true);
        yield return new WaitForSeconds(0.25f);
        Static.SetActive(false);
        StopCoroutine(StaticLoad());

    }



    // Update is called once per frame
    void Update()

    {

        PowerDisplay.value = power;
        PowerTextDisplay.text = powerInt.ToString() + "%";

    }

}
