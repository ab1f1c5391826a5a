// The host's part for the tests, as Unity does it for a scene: an empty world and cleared game
// state before each test, objects built with their inspector fields filled, frames stepped, and
// the server stand-in started once on a free loopback port.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class HostTest : IDisposable
{
    static GameServer.Server server;

    protected HostTest()
    {
        EngineHost.Reset();
        creatfloor2.floorposition.Clear();
        creatfloor2.enmylist.Clear();
        floorcreat.floorlist.Clear();
        floorcreat.movelist.Clear();
        taskManager.mytaskList.Clear();
        taskManager.isload = false;
        Social.reportedScores.Clear();
        Debug.unityLogger.logEnabled = true;
        loadscence.myuser = new MyUser();
        loadscence.loadMyFuWenList.Clear();
        GameManger.coin = 0;
        GameManger.num_lifetime = 100;
        GameManger.GameOver = false;
        GameSetting.hunhuonum = 0;
        GameSetting.suiPianNum = 0;
        GameSetting.isNewYear = false;
        Uimanager.buttonChange = 0;
        Uimanager.selectfuwen = null;
    }

    // A script that threw during the run fails the test, though the frame loop went on after it.
    public void Dispose() => Xunit.Assert.Empty(EngineHost.Exceptions);

    protected static void StartServer()
    {
        if (server == null)
        {
            server = new GameServer.Server(GameServer.Settings.Load());
            server.Start(GameServer.Server.FreePort());
        }
        NetWorkManager.ServerUrl = server.Url;
    }

    // Steps frames until the condition holds, waiting for replies that come from other threads.
    protected static void Until(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++)
        {
            EngineHost.Step();
            Thread.Sleep(10);
        }
        Assert(done());
    }

    // What the run wrote to the log, errors too.
    protected static string Logged(Action run)
    {
        System.IO.TextWriter console = Console.Out, errors = Console.Error;
        System.IO.StringWriter log = new System.IO.StringWriter();
        Console.SetOut(log);
        Console.SetError(log);
        try { run(); }
        finally { Console.SetOut(console); Console.SetError(errors); }
        return log.ToString();
    }

    protected static bool Near(Vector3 a, Vector3 b) => Vector3.Distance(a, b) < 0.01f;

    static void Assert(bool ok) => Xunit.Assert.True(ok);

    // A scene object with T, its unset GameObject and engine component (or array) fields each
    // given a new object, and awake once they are set.
    protected static T Make<T>(string name = null) where T : Component
    {
        GameObject go = new GameObject(name ?? typeof(T).Name);
        go.SetActive(false);
        T c = go.AddComponent<T>();
        Fill(c);
        go.SetActive(true);
        return c;
    }

    protected static void Fill(object c)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(c) != null && !(f.GetValue(c) is Array a && a.Length == 0)) continue;
            Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            if (t.Assembly != typeof(GameObject).Assembly || !(t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))) continue;
            Array items = Array.CreateInstance(t, f.FieldType.IsArray ? 5 : 1);
            for (int i = 0; i < items.Length; i++)
            {
                GameObject go = new GameObject(f.Name + i);
                items.SetValue(t == typeof(GameObject) ? go : (object)go.AddComponent(t), i);
            }
            f.SetValue(c, f.FieldType.IsArray ? items : items.GetValue(0));
        }
    }

    // An inactive floor segment as a scene holds it: a holder with one landing point under it.
    // The path ahead is made nine points long, so the segment makes no successor of its own.
    protected static GameObject Floor(Vector3 position)
    {
        while (creatfloor2.floorposition.Count < 9) creatfloor2.floorposition.Add(new GameObject("ahead"));
        GameObject floor = new GameObject("floor");
        floor.SetActive(false);
        floor.transform.position = position;
        GameObject points = new GameObject("points");
        points.transform.SetParent(floor.transform);
        new GameObject("point").transform.SetParent(points.transform);
        floor.AddComponent<floorcreat>();
        return floor;
    }

    protected static T Child<T>(Transform parent, string name) where T : Component
    {
        T c = new GameObject(name).AddComponent<T>();
        c.transform.SetParent(parent);
        return c;
    }

    // A row of the achievement list: its name label, then a holder with one label per level.
    protected static Text[] Row(Transform list, string name, params string[] levels)
    {
        GameObject row = new GameObject(name);
        row.transform.SetParent(list);
        Child<Text>(row.transform, "name").text = name;
        Transform holder = new GameObject("levels").transform;
        holder.SetParent(row.transform);
        Text[] labels = levels.Select(l => Child<Text>(holder, l)).ToArray();
        for (int i = 0; i < levels.Length; i++) labels[i].text = levels[i];
        row.AddComponent<taskui>().levlevalue = labels;
        return labels;
    }

    protected static playercontrol Player()
    {
        playercontrol p = Make<playercontrol>("player");
        p.gameObject.AddComponent<Animator>();
        foreach (GameObject d in p.daoju) EngineHost.Prefab(d);
        EngineHost.Prefab(p.gb_null);
        return p;
    }

    protected static Uimanager Ui()
    {
        Uimanager ui = Make<Uimanager>();
        ui.tipPanel = Make<TipPanel>();
        for (int i = 0; i < 3; i++) ui.qualityDrop.options.Add(new Dropdown.OptionData("q" + i));
        ui.qualityDrop.captionText = new GameObject("caption").AddComponent<Text>();
        ui.tipPanel.tipText = new GameObject("tip").AddComponent<Text>();
        ui.GongGao.AddComponent<TipPanel>();
        ui.GongGao_msg.AddComponent<Text>();
        return ui;
    }
}
