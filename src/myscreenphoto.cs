/*
 * Captures part of the screen into a reusable Texture2D exposed through the static field t. Awake
 * allocates two textures: one sized from the screen and one capwidth by capheight.
 * getScreenTexture must run as a coroutine; it waits for the end of the frame, chooses a texture
 * by screen width and reads pixels into it. Each capture overwrites the previous one held in the
 * same texture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class myscreenphoto : MonoBehaviour
{
    public static myscreenphoto _instance;

    public int capwidth = 700;
    public int capheight = 500;
    public int capx;
    public int capy;
    public Image fuwen;
    public static Texture2D t;
    public static string image_num;
    Texture2D t1;
    Texture2D t2;
    private void Awake()
    {
        _instance = this;
        t1 = new Texture2D((int)(Screen.width* 0.8f), (int)(Screen.height * 0.5f), TextureFormat.RGB24, true);
        t2 = new Texture2D(capwidth, capheight, TextureFormat.RGB24, true);
    }

    public IEnumerator getScreenTexture()
    {

        Debug.Log("截屏");
        // ReadPixels reads the current render target, so it waits until the frame has finished
        // rendering.
        yield return new WaitForEndOfFrame();

        // Screens narrower than 1080 pixels use the screen-sized t1 and a region taken as
        // fractions of the screen.
        if (Screen.width < 1080)
        {
            t = t1;

            t.ReadPixels(new Rect((int)(Screen.width * 0.1f), (int)(Screen.height * 0.405f), (int)(Screen.width * 0.8f), (int)(Screen.height * 0.5f)), 0, 0, false);
        }
        else
        {
            t = t2;
            // The offset centres a 1080 by 1920 layout; on a 1440 by 2560 screen it reads from
            // capx + 180 and capy + 320.
            t.ReadPixels(new Rect((capx+Mathf.Abs(Screen.width-1080) / 2), (capy + Mathf.Abs(Screen.height-1920) / 2), capwidth,capheight), 0, 0, false);
        }

        // Apply uploads the pixels that were read, so the texture can be displayed.
        t.Apply();
    }
}
