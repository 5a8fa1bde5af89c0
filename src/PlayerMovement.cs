/*
 * Turns the player's view sideways by horizontal touch drags, and turns it back 4 degrees per
 * frame while its rotation.y passes 0.6 either way.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {

    public GameObject darkness;

    // Update is called once per frame
    void Update()
    {
        if (transform.rotation.y > 0.6f)
            transform.Rotate(0, -4, 0);

        if (transform.rotation.y < -0.6f)
            transform.Rotate(0, 4, 0);

     

        if (Input.touches.Length > 0)
        {
            Touch touch = Input.touches[0];

            if (touch.phase == TouchPhase.Moved)
            {
                    // The net factor is 0.25, so a 40-pixel drag turns the view 10 degrees.
                    transform.Rotate(0, touch.deltaPosition.x - (touch.deltaPosition.x * 0.75f), 0);
            }
        }
	}
}
