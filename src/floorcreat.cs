/*
 * A floor segment that also keeps itself in the shared lists: floorlist holds the segments and
 * movelist their first landing points, in spawn order beside creatfloor2's enmylist. Unuse, sent
 * when the pool takes the segment back, drops it from the lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class floorcreat : creatfloor2
{
    public static List<GameObject> floorlist = new List<GameObject> { };
    public static List<GameObject> movelist = new List<GameObject> { };

    void Awake()
    {
        floorlist.Add(gameObject);
        movelist.Add(transform.GetChild(0).GetChild(0).gameObject);
    }

    public void Unuse()
    {
        floorlist.Remove(gameObject);
        movelist.Remove(transform.GetChild(0).GetChild(0).gameObject);
    }
}
