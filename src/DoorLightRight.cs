using UnityEngine;
using System.Collections;

public class DoorLightRight : MonoBehaviour {

    public GameObject RightDoor;
    public GameObject Pressed;
    public GameObject EmittedLight;
    public static bool rightLight = false;

    void OnMouseDown()
    {
        StopAllCoroutines();
        StartCoroutine(Light());
    }

    /// <summary>
    /// The door sprite is swapped for the lit one for 1.5 s; rightLight is true only during that
    /// window, which a new tap starts again.
    /// </summary>
    IEnumerator Light()
    {
        rightLight = true;
        RightDoor.SetActive(false);
        Pressed.SetActive(true);
        EmittedLight.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        EmittedLight.SetActive(false);
        Pressed.SetActive(false);
        RightDoor.SetActive(true);
        rightLight = false;
    }
}
