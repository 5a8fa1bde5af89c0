/*
 * Shows the win screen. Start plays one of three clips picked by LevelManager.pointValue, while a
 * coroutine hides AM, counts the score up on screen, then reloads scene 0 and keeps
 * LevelManager.mainS alive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class Win : MonoBehaviour
{
    public GameObject AM;
    public GameObject PointsText;
    public Text Points;
    public AudioSource _1000;
    public AudioSource _2000;
    public AudioSource _3000_6000;
    
    void Start()
    {
        StartCoroutine(Anim());


        // Above 6000 points no branch matches, so no clip plays.
        if (LevelManager.pointValue <= 1000)
        {
            _1000.Play();
        }

        else if (LevelManager.pointValue > 1000 && LevelManager.pointValue < 3000)
        {
            _2000.Play();
        }
        else if (LevelManager.pointValue >= 3000 && LevelManager.pointValue <= 6000)
        {
            _3000_6000.Play();
        }
    }
    IEnumerator Anim()
    {
        yield return new WaitForSeconds(4.5f);
        AM.SetActive(false);
        PointsText.SetActive(true);
        Points.gameObject.SetActive(true);
        // With 1000 points this makes 101 steps of 0.03325 s, about 3.36 s.
        for (int i = 0; i <= LevelManager.pointValue; i+=10)
        {
            yield return new WaitForSeconds(0.03325f);
            Points.text = i.ToString();

        }
        yield return new WaitForSeconds(10f);
        DontDestroyOnLoad(LevelManager.mainS);
        SceneManager.LoadScene(0);
    }
}
