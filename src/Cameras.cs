/*
 * Runs the player's tablet: opening and closing it, switching camera views, and the panels for
 * audio, the vent map, music box charge and the heater or generator mode. Game state is held in
 * static fields such as tabletActive, currentIndex, heaterIsOn and musicBoxBattery, which the
 * character scripts read. Start resets those fields each night because statics outlive scene
 * loads. Update watches every character's jumpscare flag and the power level, and once either
 * fires it runs TurnOff every frame. UI buttons call the public methods.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class Cameras : MonoBehaviour
{
    /// <summary>
    /// Read by BBAI to decide whether its step images and static flash are shown.
    /// </summary>
    public static bool tabletActive = false;

    public GameObject tablet;
    /// <summary>
    /// Indexed by currentIndex. ChangeCameras, TabletFlip and TurnOff all assume that index is in
    /// range.
    /// </summary>
    public GameObject[] cameras;
    /// <summary>
    /// The view shown while the tablet is down. It is swapped with cameras[currentIndex] on open
    /// and close.
    /// </summary>
    public GameObject cameraCurrent;
    public GameObject fixCam;

    public AudioSource CameraBlip;
    public AudioSource TabletClosed;

    /// <summary>
    /// Shared camera index: 7 shows the vent map and BBAI's step images, 6 the music box panel, and
    /// 3 the audio button.
    /// </summary>
    public static int currentIndex;

    public GameObject Flashlight;
    public static bool flashlightIsOn = false;
    public GameObject Static;
    public GameObject OngoingStatic;
    public GameObject OutOfOrder;

    public GameObject PlayAudio;
    public static bool audioIsPlaying = false;
    public AudioSource Audio1;
    public AudioSource Audio2;

    public GameObject VentMap;

    public GameObject PowerGenerator;
    public static bool powerGeneratorIsOn = false;

    public GameObject Heater;
    public static bool heaterIsOn = false;


    public GameObject ChargeMusicBox;
    public static int musicBoxBattery = 0;
    /// <summary>
    /// Amount drained per 1.5 s tick of MusicBox. A full charge of 300 at 2 per tick lasts 150
    /// ticks, which is 225 s.
    /// </summary>
    public static int musicBoxBatteryDiff = 2;

    public GameObject EverythingOff;

    public Transform ResetVentilation;

    public Transform fix;

    public GameObject TabletButton;

    public GameObject Up;
    public GameObject Down;

    public Color transparent;

    // Use this for initialization
    void Start()
    {
        TwistedFreddyAI.jumpscare = false;
        TwistedBonnieAI.jumpscare = false;
        TwistedWolfAI.jumpscare = false;
        TwistedFoxyAI.jumpscare = false;
        TwistedGoldenFreddyAI.jumpscare = false;
        BBAI.jumpscare = false;
        TwistedChicaAI.jumpscare = false;
        TwistedFredbearAI.jumpscare = false;
        cameraCurrent.SetActive(true);
        // Each night starts on camera 0 with the tablet down and the flashlight, heater and
        // generator off.
        currentIndex = 0;
        tabletActive = false;
        heaterIsOn = false;
        powerGeneratorIsOn = false;
        flashlightIsOn = false;
        audioIsPlaying = false;
        DoorLightLeft.leftLight = false;
        DoorLightRight.rightLight = false;
        transparent.r = 255;
        transparent.g = 255;
        transparent.b = 255;
        transparent.a = 0;

        // Matches the colours OnOff sets, since the night starts with neither heater nor generator
        // selected.
        EverythingOff.GetComponentInChildren<Text>().color = Color.green;
    }

    // Update is called once per frame
    void Update()
    {
        // Panels follow currentIndex every frame, so switching cameras brings up the matching
        // panel without any further call.
        if (currentIndex == 7)
        {
            VentMap.SetActive(true);
            PlayAudio.SetActive(false);
            OutOfOrder.SetActive(false);
            ChargeMusicBox.SetActive(false);
        }
        else if (currentIndex == 6)
        {
            VentMap.SetActive(false);
            PlayAudio.SetActive(false);
            OutOfOrder.SetActive(true);
            ChargeMusicBox.SetActive(true);
        }
        else if (currentIndex == 3)
        {
            VentMap.SetActive(false);
            PlayAudio.SetActive(true);
            OutOfOrder.SetActive(false);
            ChargeMusicBox.SetActive(false);
        }
        else
        {
            VentMap.SetActive(false);
            PlayAudio.SetActive(false);
            OutOfOrder.SetActive(false);
            ChargeMusicBox.SetActive(false);
        }



        // MusicBox can drive the battery below 0 when the drain does not divide it evenly, so the
        // slider is floored at 0.
        if (musicBoxBattery > 0)
        {
            ChargeMusicBox.GetComponentInChildren<Slider>().value = musicBoxBattery;

        }
        else
        {
            ChargeMusicBox.GetComponentInChildren<Slider>().value = 0;
        }

        // Once any flag is set, these branches repeat every frame. TurnOff plays the closing sound
        // only while the tablet is still up.
        if (TwistedFreddyAI.jumpscare == true)
        {
            Flashlight.SetActive(false);
            Destroy(TabletButton);
            StartCoroutine(TurnOff());
        }

        if (TwistedBonnieAI.jumpscare == true)
        {
            Flashlight.SetActive(false);
            Destroy(TabletButton);
            StartCoroutine(TurnOff());
        }

        if (TwistedWolfAI.jumpscare == true)
        {
            Flashlight.SetActive(false);
            Destroy(TabletButton);
            StartCoroutine(TurnOff());
        }

        if (TwistedFoxyAI.jumpscare == true)
        {
            Flashlight.SetActive(false);
            Destroy(TabletButton);
            StartCoroutine(TurnOff());
        }

        if (TwistedGoldenFreddyAI.jumpscare == true)
        {
            Flashlight.SetActive(false);
            Destroy(TabletButton);
            StartCoroutine(TurnOff());
        }

        if (BBAI.jumpscare == true)
        {
            Flashlight.SetActive(false);
            Destroy(TabletButton);
            StartCoroutine(TurnOff());
        }

        if (TwistedChicaAI.jumpscare == true)
        {
            Flashlight.SetActive(false);
            Destroy(TabletButton);
            StartCoroutine(TurnOff());
        }

        if (TwistedFredbearAI.jumpscare == true)
        {
            Flashlight.SetActive(false);
            Destroy(TabletButton);
            StartCoroutine(TurnOff());
        }

        // Running out of power shuts the tablet the same way and clears both modes. With
        // heaterIsOn false, BBAI's reset at step 1 can no longer happen.
        if (TimeManager.power < 1)
        {
            StartCoroutine(TurnOff());
            heaterIsOn = false;
            powerGeneratorIsOn = false;
            Destroy(TabletButton);
        }

    }

    /// <summary>
    /// The tablet is activated before the toggle. When it was open, TabletFlip's close branch
    /// deactivates it again in the same call.
    /// </summary>
    public void tabletVisibility()
    {
        tablet.SetActive(true);
        StartCoroutine(TabletFlip());
    }

    IEnumerator TabletFlip()
    {
        // With no power the button does nothing; Update has already shut the tablet.
        if (TimeManager.power > 0)
        {
            if (tabletActive == true)
            {
                cameras[currentIndex].SetActive(false);
                cameraCurrent.SetActive(true);
                Up.SetActive(true);
                Down.SetActive(false);
                StopCoroutine(StaticLoad());

                OngoingStatic.SetActive(false);
                OutOfOrder.SetActive(false);
                VentMap.SetActive(false);
                PlayAudio.SetActive(false);
                PowerGenerator.SetActive(false);
                Heater.SetActive(false);
                ChargeMusicBox.SetActive(false);
                EverythingOff.SetActive(false);

                // Parks the reset-ventilation button far off screen while the tablet is down.
                // Opening moves it back to fix.position.
                ResetVentilation.position = new Vector2(10000, 10000);
                fixCam.SetActive(false);



                tabletActive = false;
                TabletClosed.Play();
                Flashlight.SetActive(true);
                tablet.SetActive(false);
            }

            else

            {
                // transparent is assigned and then replaced by white in the same frame, so the
                // image ends up white.
                tablet.GetComponent<Image>().color = transparent;
                tablet.GetComponent<Image>().color = Color.white;
                tablet.SetActive(true);
                PowerGenerator.SetActive(true);
                Heater.SetActive(true);
                ChargeMusicBox.SetActive(true);
                EverythingOff.SetActive(true);

                ResetVentilation.position = fix.position;
                fixCam.SetActive(true);
                cameraCurrent.SetActive(false);
                cameras[currentIndex].SetActive(true);
                Up.SetActive(false);
                Down.SetActive(true);
                tablet.GetComponent<AudioSource>().Play();
                tabletActive = true;
                OngoingStatic.SetActive(true);
                Flashlight.SetActive(false);
            }
            yield return null;
        }
    }

    /// <summary>
    /// A 0.25 s static flash, started on every camera switch.
    /// </summary>
    IEnumerator StaticLoad()
    {
        Static.SetActive(true);
        yield return new WaitForSeconds(0.25f);
        Static.SetActive(false);
        StopCoroutine(StaticLoad());
    }

    /// <summary>
    /// Like closing the tablet, but the flashlight stays off, since this runs on death or power
    /// loss. Update starts it every frame after either, so the closing sound plays only while the
    /// tablet is still up.
    /// </summary>
    IEnumerator TurnOff()
    {
        cameras[currentIndex].SetActive(false);
        cameraCurrent.SetActive(true);
        Up.SetActive(true);
        Down.SetActive(false);
        StopCoroutine(StaticLoad());
        Static.SetActive(false);

        OngoingStatic.SetActive(false);
        OutOfOrder.SetActive(false);
        VentMap.SetActive(false);
        PlayAudio.SetActive(false);
        PowerGenerator.SetActive(false);
        Heater.SetActive(false);
        EverythingOff.SetActive(false);
        ChargeMusicBox.SetActive(false);

        ResetVentilation.position = new Vector2(10000, 10000);

        if (tabletActive)
        {
            TabletClosed.Play();
        }
        tabletActive = false;
        Flashlight.SetActive(false);
        tablet.SetActive(false);
        yield return null;
    }

    /// <summary>
    /// index must be a valid position in cameras. The old view is hidden before currentIndex
    /// changes, so only one camera view is active.
    /// </summary>
    public void ChangeCameras(int index)
    {
        CameraBlip.Play();
        StartCoroutine(StaticLoad());
        cameras[currentIndex].SetActive(false);
        currentIndex = index;
        cameras[currentIndex].SetActive(true);
    }

    public void OnFlashlight()
    {
        flashlightIsOn = true;
    }

    public void OffFlashlight()
    {
        flashlightIsOn = false;
    }

    public void OnAudioPlay()
    {
        // audioIsPlaying blocks new playback until OnAudio clears it 2 s later.
        if (audioIsPlaying == false)
        {
            CameraBlip.Play();
            StartCoroutine(OnAudio());
        }
    }

    IEnumerator OnAudio()
    {
        audioIsPlaying = true;
        // Random.Range with int bounds excludes the maximum, so random is 0 or 1 and each clip is
        // picked about half the time.
        int random = Random.Range(0, 2);
        CameraBlip.Play();
        if (random == 1)
        {
            Audio1.Play();
        }
        else
        {
            Audio2.Play();
        }

        yield return new WaitForSeconds(2f);
        audioIsPlaying = false;
        StopCoroutine(OnAudio());
    }

    /// <summary>
    /// Heater, generator and OnOff are three exclusive modes. Each sets both flags and turns only
    /// its own label green. BBAI reads heaterIsOn to send its character back.
    /// </summary>
    public void OnHeater()
    {
        CameraBlip.Play();
        heaterIsOn = true;
        powerGeneratorIsOn = false;
        Heater.GetComponentInChildren<Text>().color = Color.green;
        PowerGenerator.GetComponentInChildren<Text>().color = Color.white;
        EverythingOff.GetComponentInChildren<Text>().color = Color.white;
    }

    public void OnPowerGenerator()
    {
        CameraBlip.Play();
        heaterIsOn = false;
        powerGeneratorIsOn = true;
        Heater.GetComponentInChildren<Text>().color = Color.white;
        PowerGenerator.GetComponentInChildren<Text>().color = Color.green;
        EverythingOff.GetComponentInChildren<Text>().color = Color.white;

    }

    /// <summary>
    /// Sets a full charge, which drains only while MusicBox is running.
    /// </summary>
    public void OnMusicBox()
    {
        musicBoxBattery = 300;
    }

    /// <summary>
    /// Static, so it must be passed to some MonoBehaviour's StartCoroutine to run. It ends by
    /// itself once the battery is 0 or below.
    /// </summary>
    public static IEnumerator MusicBox()
    {
        while (musicBoxBattery > 0)
        {
            yield return new WaitForSeconds(1.5f);
            musicBoxBattery -= musicBoxBatteryDiff;
        }
    }

    public void OnOff()
    {
        CameraBlip.Play();
        heaterIsOn = false;
        powerGeneratorIsOn = false;
        Heater.GetComponentInChildren<Text>().color = Color.white;
        PowerGenerator.GetComponentInChildren<Text>().color = Color.white;
        EverythingOff.GetComponentInChildren<Text>().color = Color.green;
    }
}
