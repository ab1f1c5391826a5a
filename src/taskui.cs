/*
 * Copies each level label's text into leveldes at Awake, before taskManager reads the
 * descriptions.
 */
using UnityEngine;
using UnityEngine.UI;

public class taskui : MonoBehaviour
{
    public Text name;
    public Text[] levlevalue;
    public string[] leveldes;

    void Awake()
    {
        leveldes = new string[levlevalue.Length];
        for (int i = 0; i < levlevalue.Length; i++)
        {
            leveldes[i] = levlevalue[i].text;
        }
    }
}
