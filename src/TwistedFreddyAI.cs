/*
 * Sends a character to one of two sides after a delay; the matching door light drives it off.
 * chosenWay 2 means absent, 0 places it at x 275 and 1 at x -275. Move picks the side, then waits
 * for the tablet to go up; if the side has not been cleared by then, the jumpscare follows. Update
 * places the character and starts Disappear when the right light is on for side 0 or the left
 * light for side 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class TwistedFreddyAI : MonoBehaviour
{
    int chosenWay;
    public static bool jumpscare = false;
    public GameObject Jumpscare;
    public AudioSource JumpscareSound;
    public GameObject PitchBlack;
    public GameObject Static;

    IEnumerator Move()
    {
        chosenWay = 2;
        // freddyAI 15 gives a 15-second wait.
        yield return new WaitForSeconds(225 / LevelManager.freddyAI);
        // With int arguments the upper bound is excluded, so this picks 0 or 1, never 2.
        chosenWay = UnityEngine.Random.Range(0, 2);
        if (Cameras.tabletActive)
        {
            StartCoroutine(StaticLoad());
        }
        yield return new WaitUntil(() => Cameras.tabletActive);
        // chosenWay is 2 here only if Disappear finished before the tablet came up.
        if (chosenWay == 2)
        {
            StopCoroutine(Move());
            StartCoroutine(Move());
        }
        else
        {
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

    // Update is called once per frame
    void Update()
    {
        if (chosenWay == 0)
        {
            transform.position = new Vector3(275f, 40f, -275f);
            transform.rotation = Quaternion.Euler(90f, 0f, 90f);
        }
        else if (chosenWay == 1)
        {
            transform.position = new Vector3(-275f, 40f, -275f);
            transform.rotation = Quaternion.Euler(90f, 0f, 90f);
        }
        else
        {
            transform.position = new Vector3(-1000f, 1000f, -1000f);
        }
        if (chosenWay == 0 && DoorLightRight.rightLight == true)
            {
                StartCoroutine(Disappear());
            }
        else if (chosenWay == 1 && DoorLightLeft.leftLight == true)
            {
                StartCoroutine(Disappear());
            }
    }

    IEnumerator Disappear()
    {
        // The side clears one second after the light is seen, so raising the tablet within that
        // second still counts as not cleared.
        yield return new WaitForSeconds(1f);
        gameObject.GetComponent<AudioSource>().Play();
        chosenWay = 2;
    }

    // Start is called before the first frame update
    void Start()
    {
        chosenWay = 2;
        if (LevelManager.freddyAI > 0)
        {
            StartCoroutine(Move());
        }

    }




}
