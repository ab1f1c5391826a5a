/*
 * A floor segment that also keeps itself in the shared lists: floorlist holds the segments and
 * movelist their first landing points, in spawn order beside creatfloor2's enmylist. A segment
 * joins the lists each time it becomes active, also when the pool hands it out again, and Unuse,
 * sent when the pool takes the segment back, drops it. During a boss fight each segment that comes
 * into play counts as a created piece for the Tan and Wang bosses and is the place they follow.
 */
using System.Collections.Generic;
using UnityEngine;

public class floorcreat : creatfloor2
{
    public static List<GameObject> floorlist = new List<GameObject> { };
    public static List<GameObject> movelist = new List<GameObject> { };

    void OnEnable()
    {
        floorlist.Add(gameObject);
        movelist.Add(transform.GetChild(0).GetChild(0).gameObject);
        if (BossManager._instance != null)
        {
            BossManager._instance.TanNianCreatNum++;
            BossManager._instance.WangNianCreatNum++;
            BossManager._instance.TanNianLastPos = transform.position;
        }
    }

    public void Unuse()
    {
        floorlist.Remove(gameObject);
        movelist.Remove(transform.GetChild(0).GetChild(0).gameObject);
    }
}
