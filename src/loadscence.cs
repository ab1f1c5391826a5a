/*
 * Holds the saved user record and the saved rune list, both kept as JSON in PlayerPrefs.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class loadscence : MonoBehaviour
{
    public static MyUser myuser = JsonMapper.ToObject<MyUser>(PlayerPrefs.GetString("user", "{}"));
    public static List<testfuwen> loadMyFuWenList = JsonMapper.ToObject<List<testfuwen>>(PlayerPrefs.GetString("fuwenlist", "[]"));

    /// <summary>
    /// Writes the user record; isSave also flushes PlayerPrefs to disk.
    /// </summary>
    public static void mSaveUser(bool isSave = true)
    {
        PlayerPrefs.SetString("user", JsonMapper.ToJson(myuser));
        if (isSave)
        {
            PlayerPrefs.Save();
        }
    }
}
