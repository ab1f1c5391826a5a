// The start: does what Unity does for the hop scene. It builds the objects and fields that the
// scene would hold, steps frames, and clicks left (l) or right (r) for each typed line, or for a
// side of the next point six times when standard input gives none, printing where the player lands.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public static class Program
{
    public static void Main()
    {
        EngineHost.Reset();
        Random.InitState(7);
        GameManger.Gameiskanguai = true;
        new GameObject("GameManger").AddComponent<GameManger>().cameraraodong = new GameObject("cameraraodong");

        GameObject gbNull = EngineHost.Prefab(new GameObject("gb_null"));
        GameObject[] daoju = { EngineHost.Prefab(new GameObject("coin")), EngineHost.Prefab(new GameObject("cross")), EngineHost.Prefab(new GameObject("wudi")) };
        GameObject right = Segment("nextfloor", "right"), left = Segment("nextfloor1", "left", "left");
        foreach (GameObject prefab in new[] { right, left })
        {
            creatfloor2 floor = prefab.GetComponent<creatfloor2>();
            floor.nextfloor = right;
            floor.nextfloor1 = left;
        }

        GameObject player = new GameObject("player");
        player.AddComponent<Animator>();
        playercontrol control = player.AddComponent<playercontrol>();
        control.gb_null = gbNull;
        control.daoju = daoju;

        GameObject first = new GameObject("floor");
        creatfloor2 firstFloor = first.AddComponent<creatfloor2>();
        firstFloor.nextfloor = right;
        firstFloor.nextfloor1 = left;

        GameObject second = new GameObject("secondCamera");
        GameObject main = new GameObject("Main Camera") { tag = "MainCamera" };
        main.AddComponent<Camera>();
        cameracontrol cam = main.AddComponent<cameracontrol>();
        cam.target = player;
        cam.secondCamera = second.AddComponent<Camera>();
        cam.y = 4.08f;
        cam.z = -5.05f;

        EngineHost.Run(0.5f);
        Console.WriteLine("Type l or r and Enter to hop, an empty line to stop.");
        List<string> clicks = new List<string>();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "")
        {
            clicks.Add(line);
            Hop(line, player, main);
        }
        // With no typed clicks, six hops each click the side of the next landing point.
        for (int i = 0; clicks.Count == 0 && i < 6; i++)
            Hop(creatfloor2.floorposition[0].tag, player, main);
        foreach (Exception e in EngineHost.Exceptions) Console.WriteLine(e.Message);
    }

    // A segment prefab: its child 0 holds the landing points, tagged by the side they are on.
    static GameObject Segment(string name, params string[] tags)
    {
        GameObject segment = EngineHost.Prefab(new GameObject(name));
        segment.AddComponent<creatfloor2>();
        GameObject points = new GameObject("points");
        points.transform.SetParent(segment.transform);
        for (int i = 0; i < tags.Length; i++)
        {
            GameObject point = new GameObject("point" + i) { tag = tags[i] };
            point.transform.SetParent(points.transform);
            point.transform.localPosition = new Vector3(0, 0, i * 3);
        }
        return segment;
    }

    static void Hop(string click, GameObject player, GameObject main)
    {
        string side = click.Trim().StartsWith("r") ? "right" : "left";
        string next = creatfloor2.floorposition[0].tag;
        EngineHost.Press(side == "left" ? 0 : 1);
        EngineHost.Run(0.5f);
        Console.WriteLine("{0} click on a {1} point: player at {2}, camera at {3}; {4} segments, {5} pickups, {6} points waiting",
            side, next, player.transform.position, main.transform.position,
            Object.FindObjectsOfType<creatfloor2>().Length, creatfloor2.enmylist.FindAll(p => p != null).Count, creatfloor2.floorposition.Count);
    }
}
