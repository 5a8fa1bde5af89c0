/*
 * Every 30 s the ventilation fails: Darkness shows, the reset button switches to the Warning
 * texture, and both animations play until a button calls Reset. The button then returns to Stable,
 * and another 30 s wait begins.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ResetVentilation : MonoBehaviour {

    public GameObject Darkness;
    public Animation ResetButton;
    public Texture Warning;
    public Texture Stable;
    private bool reset;
    public Color NoTrans;


    void Start()
    {
        NoTrans.r = 255;
        NoTrans.g = 255;
        NoTrans.b = 255;
        NoTrans.a = 1;

        StartCoroutine(Faint());
    }

    IEnumerator Faint()
    {
        yield return new WaitForSeconds(30);
        // reset is cleared before the wait, so a Reset pressed earlier does not end the next
        // failure.
        reset = false;
        Darkness.SetActive(true);
        ResetButton.GetComponent<RawImage>().texture = Warning;
        StartCoroutine(FaintProcess());
        yield return new WaitUntil(() => reset == true);
        Darkness.SetActive(false);
        ResetButton.GetComponent<RawImage>().texture = Stable;
        StopCoroutine(Faint());
        StartCoroutine(Faint());

    }

    IEnumerator FaintProcess()
    {
        Darkness.GetComponent<Animation>().Play();
        ResetButton.Play();
        yield return new WaitUntil(() => reset == true);
        ResetButton.Stop();
        ResetButton.GetComponent<RawImage>().color = NoTrans;
    }

    public void Reset()
    {
        reset = true;
    }
}
