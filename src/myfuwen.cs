/*
 * The rune panel: Start builds one button under this object for each saved rune, and
 * ShowFuWenColor tints the rune texts with the selected rune's colour.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class myfuwen : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to the last myfuwen that woke.
    /// </summary>
    public static myfuwen _instance;
    public GameObject fuwenprefab;
    public List<GameObject> showfuwen = new List<GameObject>();
    public Text hunhuoui_text;
    public GameObject manfuwenMemu;
    public GameObject hunhuobuzuMemu;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        // The soul fire count is shown once here and is not refreshed by this class when
        // GameSetting.hunhuonum changes later.
        hunhuoui_text.text = GameSetting.hunhuonum + "";
        // One button per saved rune, in list order, under this object; each copies the rune's
        // number, description and colour string. An empty list makes no buttons.
        foreach (testfuwen fuwen in loadscence.loadMyFuWenList)
        {
            GameObject gb = Instantiate(fuwenprefab);
            gb.transform.SetParent(transform);
            fuwenbtn btn = gb.GetComponent<fuwenbtn>();
            btn.number = fuwen.number;
            btn.des = fuwen.des;
            btn.colorstr = fuwen.color;
            showfuwen.Add(gb);
        }
    }

    public void ShowFuWenColor(string colorstr)
    {
        // Any other string, including null, keeps white; for example "purple" gives white.
        Color color = Color.white;
        if (colorstr == "green")
            color = Color.green;
        else if (colorstr == "blue")
            color = Color.blue;
        else if (colorstr == "magenta")
            color = Color.magenta;
        else if (colorstr == "yellow")
            color = Color.yellow;
        else if (colorstr == "red")
            color = Color.red;
        // Both rune texts get the same colour; Uimanager._instance must already be set by its
        // Awake.
        Uimanager._instance.fuwentext.color = color;
        Uimanager._instance.fuwentext2.color = color;
    }
}
