/*
 * Counts frames in windows of about one second and shows the last finished window's count on this
 * object's Text every frame.
 */
using UnityEngine.UI;
using UnityEngine;

public class FPScanv : MonoBehaviour
{
    private float timeA;
    private int fps;
    private int lastFPS;
    private Text text;

    void Start()
    {
        timeA = Time.timeSinceLevelLoad;
        text = GetComponent<Text>();
    }

    void Update()
    {
        if (Time.timeSinceLevelLoad - timeA <= 1)
        {
            fps++;
        }
        else
        {
            // The +1 counts the frame that closes the window.
            lastFPS = fps + 1;
            timeA = Time.timeSinceLevelLoad;
            fps = 0;
        }
        text.text = lastFPS + " FPS";
    }
}
