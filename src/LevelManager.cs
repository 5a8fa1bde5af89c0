/*
 * Runs the menu where a level from 0 to 20 is chosen for each of nine characters before the night
 * starts. The levels are static fields that the character scripts read after scene 1 loads; BBAI,
 * for example, reads balloonboyAI. Each frame, Update redraws every counter and portrait, scores
 * the sum of levels times 50, records high scores in PlayerPrefs and shows awards. Buttons call
 * Decrease and then SetAI, or call SetAll, OnVisualEffects or Go.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelManager : MonoBehaviour {

    public GameObject main;
    /// <summary>
    /// Static copy of main, set in Start, so other code can reach the object that Go keeps across
    /// scene loads.
    /// </summary>
    public static GameObject mainS = null;

    public AudioSource music;

    /// <summary>
    /// Static so the values survive the load of the night scene. SetAI keeps each in 0..20; SetAll
    /// assigns without a check.
    /// </summary>
    public static int freddyAI;
    public static int bonnieAI;
    public static int wolfAI;
    public static int foxyAI;
    public static int goldenfreddyAI;
    public static int balloonboyAI;
    public static int chicaAI;
    public static int mangleAI;
    public static int fredbearAI;

    public RawImage Freddy;
    public RawImage Bonnie;
    public RawImage Wolf;
    public RawImage Foxy;
    public RawImage GoldenFreddy;
    public RawImage BalloonBoy;
    public RawImage Chica;
    public RawImage Mangle;
    public RawImage Fredbear;

    public Text counter1;
    public Text counter2;
    public Text counter3;
    public Text counter4;
    public Text counter5;
    public Text counter6;
    public Text counter7;
    public Text counter8;
    public Text counter9;

    /// <summary>
    /// Recomputed every frame in Update, so any other write to it lasts at most one frame.
    /// </summary>
    public static int pointValue;
    /// <summary>
    /// Mirror of the saved highscore key, re-read from PlayerPrefs every frame.
    /// </summary>
    public int highScore;
    public Text pointValueDisplay;
    public Text hSDisplay;

    public Color halftransparent;

    /// <summary>
    /// Points per level: nine characters at 20 make 180 levels, which gives 9000 points.
    /// </summary>
    private int point = 50;
    /// <summary>
    /// Direction for the next SetAI call. It is false until Decrease(false) is called, so SetAI
    /// lowers levels by default.
    /// </summary>
    bool increase;

    public Text VE;

    public RawImage award1;
    public RawImage award2;

    public GameObject Redbear666;

    // Use this for initialization
    void Start () {
        mainS = main;
        // PlayerPrefs.GetInt returns 0 when the key has never been saved.
        highScore = PlayerPrefs.GetInt("highscore");
        // Quality level is forced to High each time the menu starts; the toggle below flips between
        // levels 1 and 2, and only 2 shows as High.
        QualitySettings.SetQualityLevel(2);
        // The alpha of 0.4 makes dimmed counters and portraits 40% opaque.
        halftransparent.r = 255;
        halftransparent.g = 255;
        halftransparent.b = 255;
        halftransparent.a = 0.4f;

    }
	
	// Update is called once per frame
	void Update ()
    {
        counter1.text = freddyAI.ToString();
        counter2.text = bonnieAI.ToString();
        counter3.text = wolfAI.ToString();
        counter4.text = foxyAI.ToString();
        counter5.text = goldenfreddyAI.ToString();
        counter6.text = balloonboyAI.ToString();
        counter7.text = chicaAI.ToString();
        counter8.text = mangleAI.ToString();
        counter9.text = fredbearAI.ToString();

        // A level of 0 dims the character's counter and portrait, marking it as absent from the
        // night.
        if (freddyAI == 0)
            {
                counter1.color = halftransparent;
            }
            else
            {
                counter1.color = Color.white;
            }

            if (bonnieAI == 0)
            {
                counter2.color = halftransparent;
            }
            else
            {
                counter2.color = Color.white;
            }

            if (wolfAI == 0)
            {
                counter3.color = halftransparent;
            }
            else
            {
                counter3.color = Color.white;
            }

            if (foxyAI == 0)
            {
                counter4.color = halftransparent;
            }
            else
            {
                counter4.color = Color.white;
            }

            if (goldenfreddyAI == 0)
            {
                counter5.color = halftransparent;
            }
            else
            {
                counter5.color = Color.white;
            }

            if (balloonboyAI == 0)
            {
                counter6.color = halftransparent;
            }
            else
            {
                counter6.color = Color.white;
            }

            if (chicaAI == 0)
            {
                counter7.color = halftransparent;
            }
            else
            {
                counter7.color = Color.white;
            }

            if (mangleAI == 0)
            {
                counter8.color = halftransparent;
            }
            else
            {
                counter8.color = Color.white;
            }

            if (fredbearAI == 0)
            {
                counter9.color = halftransparent;
            }
            else
            {
                counter9.color = Color.white;
            }

            if (freddyAI == 0)
            {
                Freddy.color = halftransparent;
            }
            else
            {
                Freddy.color = Color.white;
            }

            if (bonnieAI == 0)
            {
                Bonnie.color = halftransparent;
            }
            else
            {
                Bonnie.color = Color.white;
            }

            if (wolfAI == 0)
            {
                Wolf.color = halftransparent;
            }
            else
            {
                Wolf.color = Color.white;
            }

            if (foxyAI == 0)
            {
                Foxy.color = halftransparent;
            }
            else
            {
                Foxy.color = Color.white;
            }

            if (goldenfreddyAI == 0)
            {
                GoldenFreddy.color = halftransparent;
            }
            else
            {
                GoldenFreddy.color = Color.white;
            }

            if (balloonboyAI == 0)
            {
                BalloonBoy.color = halftransparent;
            }
            else
            {
                BalloonBoy.color = Color.white;
            }

            if (chicaAI == 0)
            {
                Chica.color = halftransparent;
            }
            else
            {
                Chica.color = Color.white;
            }

            if (mangleAI == 0)
            {
                Mangle.color = halftransparent;
            }
            else
            {
                Mangle.color = Color.white;
            }

            if (fredbearAI == 0)
            {
                Fredbear.color = halftransparent;
            }
            else
            {
                Fredbear.color = Color.white;
            }

        

        // For example, levels 5, 5, 0, 0, 0, 10, 0, 0, 0 sum to 20 and give 1000 points.
        pointValue = (freddyAI + bonnieAI + wolfAI + foxyAI + goldenfreddyAI + balloonboyAI + chicaAI + mangleAI + fredbearAI) * point;

        pointValueDisplay.text = pointValue.ToString();

        // Only level 2 reads as High, matching the two levels that OnVisualEffects switches
        // between.
        if (QualitySettings.GetQualityLevel() == 2)
        {
            VE.text = "High";
            
        }
        else
        {
            VE.text = "Low";
        }

        // The high score is saved on the menu's first frame after a won night, when TimeManager.h
        // reads 6 and the current score beats it; the hour is then cleared so that levels changed
        // afterwards are not saved.
        if (TimeManager.h == 6)
        {
            // Only a strictly higher score is saved; otherwise the stored value is just reloaded.
            if (pointValue > highScore)
            {
                PlayerPrefs.SetInt("highscore", pointValue);
            }
            else
            {
                highScore = PlayerPrefs.GetInt("highscore");
            }
            TimeManager.h = 0;
        }

        // Read every frame, so the display and the award checks below always use the stored value,
        // including a score saved just above.
        highScore = PlayerPrefs.GetInt("highscore");

        hSDisplay.text = highScore.ToString();

        // All three at 6 shows Redbear666 and stops the menu music. The check repeats every frame
        // while the levels stay at 6.
        if (freddyAI == 6 && goldenfreddyAI == 6 && fredbearAI == 6)
        {
            Redbear666.SetActive(true);
            music.Stop();
        }

        // Award tiers by high score: 5000 to 7499 turns award1 yellow and hides its first child,
        // 7500 and above swaps award1 for award2, and anything lower shows award1 black.
        if (highScore >= 5000 && highScore < 7500)
        {
            award1.color = Color.yellow;
            award1.transform.GetChild(0).gameObject.SetActive(false);
        }
        else if (highScore >= 7500)
        {
            award1.gameObject.SetActive(false);
            award2.gameObject.SetActive(true);
        }
        else
        {
            award1.color = Color.black;
            award2.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Sets the direction the next SetAI call uses; passing true selects decreasing.
    /// </summary>
    public void Decrease(bool decrease)
    {
        if (decrease == false)
        {
            increase = true;
        }
        else if (decrease == true)
        {
            increase = false;
        }
    }

    /// <summary>
    /// number 1 to 9 selects freddyAI, bonnieAI, wolfAI, foxyAI, goldenfreddyAI, balloonboyAI,
    /// chicaAI, mangleAI and fredbearAI in that order; any other number changes nothing. Each call
    /// moves one level by 1, stopping at 20 going up and at 0 going down.
    /// </summary>
    public void SetAI(int number)
    {
        if (increase == true)
        {
            if (number == 1)
            {
                if (freddyAI < 20)
                {
                    freddyAI += 1;
                }
            }

            if (number == 2)
            {
                if (bonnieAI < 20)
                {
                    bonnieAI += 1;
                }
            }

            if (number == 3)
            {
                if (wolfAI < 20)
                {
                    wolfAI += 1;
                }
            }

            if (number == 4)
            {
                if (foxyAI < 20)
                {
                    foxyAI += 1;
                }
            }

            if (number == 5)
            {
                if (goldenfreddyAI < 20)
                {
                    goldenfreddyAI += 1;
                }
            }

            if (number == 6)
            {
                if (balloonboyAI < 20)
                {
                    balloonboyAI += 1;
                }
            }

            if (number == 7)
            {
                if (chicaAI < 20)
                {
                    chicaAI += 1;
                }
            }

            if (number == 8)
            {
                if (mangleAI < 20)
                {
                    mangleAI += 1;
                }
            }

            if (number == 9)
            {
                if (fredbearAI < 20)
                {
                    fredbearAI += 1;
                }
            }
        }
        else if (increase == false)
        {
            if (number == 1)
            {
                if (freddyAI > 0)
                {
                    freddyAI -= 1;
                }
            }

            if (number == 2)
            {
                if (bonnieAI > 0)
                {
                    bonnieAI -= 1;
                }
            }

            if (number == 3)
            {
                if (wolfAI > 0)
                {
                    wolfAI -= 1;
                }
            }

            if (number == 4)
            {
                if (foxyAI > 0)
                {
                    foxyAI -= 1;
                }
            }

            if (number == 5)
            {
                if (goldenfreddyAI > 0)
                {
                    goldenfreddyAI -= 1;
                }
            }

            if (number == 6)
            {
                if (balloonboyAI > 0)
                {
                    balloonboyAI -= 1;
                }
            }

            if (number == 7)
            {
                if (chicaAI > 0)
                {
                    chicaAI -= 1;
                }
            }

            if (number == 8)
            {
                if (mangleAI > 0)
                {
                    mangleAI -= 1;
                }
            }

            if (number == 9)
            {
                if (fredbearAI > 0)
                {
                    fredbearAI -= 1;
                }
            }
        }
    }

    /// <summary>
    /// Sets all nine levels at once with no range check, so keeping them within 0..20 is up to the
    /// caller.
    /// </summary>
    public void SetAll(int amount)
    {
        freddyAI = amount;
        bonnieAI = amount;
        wolfAI = amount;
        foxyAI = amount;
        goldenfreddyAI = amount;
        balloonboyAI = amount;
        chicaAI = amount;
        mangleAI = amount;
        fredbearAI = amount;
    }

    /// <summary>
    /// Switches between quality levels 2 and 1; any other current level goes to 2.
    /// </summary>
    public void OnVisualEffects()
    {
        if(QualitySettings.GetQualityLevel() == 2)
        {
            QualitySettings.SetQualityLevel(1);
        }
        else
        {
            QualitySettings.SetQualityLevel(2);
        }
    }
    
    /// <summary>
    /// The ad is shown only when ready, and the scene load follows straight away without waiting
    /// for it. main survives the load, and the static levels carry into scene 1.
    /// </summary>
    public void Go()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show("video");
        }
        DontDestroyOnLoad(main);
        SceneManager.LoadScene(1);
    }
}
