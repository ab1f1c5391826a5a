/*
 * Rune button handler: a press writes the rune's description to two UI texts, records this button
 * as the selected rune, asks myfuwen to show the rune's colour and tints this button's two
 * background images. number, des and colorstr are set by other code before a press.
 */
using UnityEngine;
using UnityEngine.UI;

public class fuwenbtn : MonoBehaviour
{
    public int number { get; set; }
    public string des { get; set; }

    public Color color { get; set; }

    public string colorstr { get; set; }

    public Image backgroundImage;
    public Image backgroundImage02;


    public Color[] backgroundColor;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void onMyButtonDown()
    {

        Uimanager._instance.fuwentext.text = des;
        Uimanager._instance.fuwentext2.text = des;
        Uimanager.selectfuwen = this.gameObject;
        Debug.Log(number+des);
        myfuwen._instance.ShowFuWenColor(colorstr);
        mSetBackgroundColor(colorstr);

    }

    public void mSetBackgroundColor(string colorstr)
    {

        // Mapping: green 0, blue 1, magenta 2, yellow 3, red 4, so backgroundColor needs at least
        // five entries.
        if (colorstr == "green")
        {
            backgroundImage.color = backgroundColor[0];
            backgroundImage02.color = backgroundColor[0];
        }
        else if (colorstr == "blue")
        {
            backgroundImage.color = backgroundColor[1];
            backgroundImage02.color = backgroundColor[1];
        }
        else if (colorstr == "magenta")
        {
            backgroundImage.color = backgroundColor[2];
            backgroundImage02.color = backgroundColor[2];
        }
        else if (colorstr == "yellow")
        {
            backgroundImage.color = backgroundColor[3];
            backgroundImage02.color = backgroundColor[3];
        }
        else if (colorstr == "red")
        {
            backgroundImage.color = backgroundColor[4];
            backgroundImage02.color = backgroundColor[4];
        }
        else
        {

            // An unknown name leaves both images unchanged and only sets the color property to
            // white.
            color = Color.white;
        }
    }
}
