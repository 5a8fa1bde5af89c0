using UnityEngine;
using System.Collections;

public class DoorLightLeft : MonoBehaviour {

    public GameObject LeftDoor;
    public GameObject Pressed;
    public GameObject EmittedLight;
    public static bool leftLight = false;

    void OnMouseDown()
    {
        StopAllCoroutines();
        StartCoroutine(Light());
    }

    /// <summary>
    /// The door sprite is swapped for the lit one for 1.5 s; leftLight is true only during that
    /// window, which a new tap starts again.
    /// </summary>
    IEnumerator Light()
    {
        leftLight = true;
        LeftDoor.SetActive(false);
        Pressed.SetActive(true);
        EmittedLight.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        EmittedLight.SetActive(false);
        Pressed.SetActive(false);
        LeftDoor.SetActive(true);
        leftLight = false;
    }
}
