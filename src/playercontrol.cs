/*
 * The player. Its hop input and PlayerAnimation come from playercontrol2; this adds the scene
 * objects and state flags that the floors, camera, bosses and effects read through _instance.
 */
using DG.Tweening;
using UnityEngine;

public class playercontrol : playercontrol2
{
    public static playercontrol _instance;
    public GameObject fangchuban;
    public GameObject crossshow;
    public GameObject crosstu;
    public GameObject wudishow;
    public GameObject wuditu;
    /// <summary>
    /// Placeholder spawned on a landing point that gets no pickup.
    /// </summary>
    public GameObject gb_null;
    public GameObject[] daoju;
    public Tweener crosstweener;
    public bool iswudi;
    public bool isinvincible;
    public bool isboss;
    public bool isfly;
    public int num_lianji;

    void Awake()
    {
        _instance = this;
    }
}
