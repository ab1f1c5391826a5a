/*
 * Generates platform segments ahead of the player. While the shared floorposition list holds fewer
 * than 9 landing points, each segment spawns one successor 10 units further along z, registers its
 * landing points and places a pickup or placeholder on each. playercontrol2 consumes points from
 * the front, and segments destroy themselves once 80 units behind the player.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class creatfloor2 : MonoBehaviour
{
    public GameObject nextfloor;
    public GameObject nextfloor1;
    /// <summary>
    /// These lists are static, so every segment and playercontrol2 share one ordered queue of
    /// landing points.
    /// </summary>
    public static List<GameObject> floorposition = new List<GameObject> { };
    public static List<GameObject> enmylist = new List<GameObject> { };
    public bool iscreat;
    // Use this for initialization
    void Start()
    {
        iscreat = false;
    }

    void FixedUpdate()
    {
        if (!iscreat)
        {
            if (floorposition.Count < 9)
            {
                Creatfloor();
                // The flag is set only once a successor is made; while the list is full the check
                // repeats every physics step, so spawning resumes as the player uses up points.
                iscreat = true;
            }
        }

        if (transform.position.z - playercontrol._instance.transform.position.z < -80)
            Destroy(transform.gameObject);

    }

    public void Creatfloor()
    {
        int a = Random.Range(0, 2);
        // The int overload excludes the max, so a is 0 or 1, x is 6 to 9, and x1 is -10 to -7.
        float x = Random.Range(6, 10);
        float x1 = Random.Range(-10, -6);
        if (a == 0)
        {
            GameObject gb = Instantiate(nextfloor, new Vector3(x, transform.position.y, transform.position.z + 10), Quaternion.identity);
            floorposition.Add(gb.transform.GetChild(0).transform.GetChild(0).gameObject);
            InstantiateEnmy(gb.transform.GetChild(0).transform.GetChild(0).gameObject);
        }
        else if (a == 1)
        {
            GameObject gb = Instantiate(nextfloor1, new Vector3(x1, transform.position.y, transform.position.z + 10), Quaternion.identity);
            for (int i = 0; i < gb.transform.GetChild(0).transform.childCount; i++)
            {
                floorposition.Add(gb.transform.GetChild(0).transform.GetChild(i).gameObject);
                InstantiateEnmy(gb.transform.GetChild(0).transform.GetChild(i).gameObject);
            }
        }
    }

    public void InstantiateEnmy(GameObject tagetobject)
    {
        // rangenum is 0 to 99. Values 10 or 11 pick daoju[0] and 30 or 31 pick daoju[2], a 2%
        // chance each; otherwise gb_null is spawned.
        int rangenum = Random.Range(0, 100);
        GameObject gb1 = playercontrol._instance.gb_null;
        if (rangenum == 10 || rangenum == 11)
            gb1 = playercontrol._instance.daoju[0];
        else if (rangenum == 30 || rangenum == 31)
            gb1 = playercontrol._instance.daoju[2];



        Vector3 vec = tagetobject.transform.position;
        GameObject gb = Instantiate(gb1, vec, Quaternion.identity);
        enmylist.Add(gb);
    }
}
