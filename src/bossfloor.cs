/*
 * Grows a boss platform from zero width and depth over 0.5 seconds: to a uniform 0.1 on every axis
 * for the WangNian boss, and to separate per-axis sizes for the TanNian boss. With neither flag
 * set it stays at zero width and depth.
 */
using DG.Tweening;
using UnityEngine;

public class bossfloor : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        transform.localScale = new Vector3(0, transform.localScale.y, 0);
        if (BossManager._instance.isWangNianBoss)
        {
            transform.DOScale(0.1f, 0.5f);
        }
        if (BossManager._instance.isTanNianBoss)
        {
            transform.DOScaleX(0.04174034f, 0.5f);
            transform.DOScaleY(0.0524097f, 0.5f);
            transform.DOScaleZ(0.0524097f, 0.5f);
        }
    }


}
