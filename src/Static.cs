using UnityEngine;
using UnityEngine.UI;

public class Static : MonoBehaviour
{
    public Texture2D[] frames;
    public int fps = 60;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<RawImage>().texture = frames[0];
    }

    // Update is called once per frame
    void Update()
    {
        // Wraps through frames; at 60 fps with 4 frames, time 1.02 s picks 61 % 4 = 1.
        int index = (int)(Time.time * fps) % frames.Length;
        GetComponent<RawImage>().texture = frames[index];
    }
}
