// Stand-in for the Unity engine (UnityEngine): the player loop that runs the scripts — Awake,
// OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable and OnDestroy found by name in the
// class or its bases (private too), coroutines, Invoke timers, tweens, scene loads and delayed
// Destroy — plus Time, Input and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    /// <summary>
    /// Only A is defined here, with the same value it has in Unity's KeyCode, which has a member
    /// for every key.
    /// </summary>
    public enum KeyCode { A = 97 }

    public static class Input
    {
        internal static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => (uint)button < 3 && down[button];
        public static bool GetMouseButton(int button) => (uint)button < 3 && held[button];
        public static bool GetMouseButtonUp(int button) => (uint)button < 3 && up[button];
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        internal static void EndFrame()
        {
            Array.Clear(down, 0, 3);
            Array.Clear(up, 0, 3);
            keysDown.Clear();
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal double until;
        internal int frame;
        internal bool done;
    }

    internal static class FrameLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Exception> errors = new List<Exception>();
        private static readonly List<Coroutine> routines = new List<Coroutine>();
        private static readonly List<Timer> timers = new List<Timer>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static double now;
        private const double Eps = 1e-4; // float frame times summed must still reach their mark

        private class Timer
        {
            public Object target;        // a delayed Destroy
            public MonoBehaviour owner;  // or an Invoke of method
            public string method;
            public double due;
            public float repeat;
        }

        internal static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            behaviours.Clear();
            errors.Clear();
            routines.Clear();
            timers.Clear();
            now = 0;
            Time.deltaTime = Time.time = 0f;
            Time.frameCount = 0;
            Time.timeScale = 1f;
            Array.Clear(Input.held, 0, 3);
            Input.EndFrame();
            Input.mousePosition = Vector3.zero;
        }

        internal static void Step(float dt)
        {
            Time.frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;

            foreach (MonoBehaviour b in behaviours.ToArray())
                if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
            // Each step runs FixedUpdate exactly once, with the frame's deltaTime. Unity runs it
            // on a separate fixed timestep, so it can run zero or more times per frame.
            Each("FixedUpdate");
            Each("Update");
            Resume(false);
            RunTimers(false);
            DG.Tweening.DOTween.Step(Time.deltaTime);
            Each("LateUpdate");
            SceneManager.Step();
            Resume(true);
            RunTimers(true);
            Input.EndFrame();
        }

        private static bool Runs(MonoBehaviour b) => !b.destroyed && b.awoken && b.on && b.go.Live;

        private static void Each(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && Runs(b)) Call(b, message);
        }

        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform c in root.transform.children.ToArray())
                foreach (GameObject go in Tree(c.gameObject)) yield return go;
        }

        // ---- messages ----

        internal static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = m;
        }

        internal static void Call(MonoBehaviour b, string message)
        {
            MethodInfo m = Find(b.GetType(), message);
            if (m != null) Run(b, m, null);
        }

        // As in Unity, an exception in a script is logged and the frame goes on; hosts read them
        // from EngineHost.Exceptions.
        internal static void Run(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try
            {
                if (m.Invoke(b, args) is IEnumerator e) StartCoroutine(b, e);
            }
            catch (TargetInvocationException ex)
            {
                Report(ex.InnerException);
            }
        }

        internal static void Report(Exception ex)
        {
            errors.Add(ex);
            Debug.LogException(ex);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (b.awoken || b.destroyed || !b.go.Live) return;
            b.awoken = true;
            Call(b, "Awake");
            if (b.on && !b.destroyed && b.go.Live) Call(b, "OnEnable");
        }

        internal static void Wake(GameObject root)
        {
            if (!root.Live) return;
            foreach (GameObject go in Tree(root))
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour b) Wake(b);
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour b) || b.destroyed) continue;
                if (active && !b.awoken) Wake(b);
                else if (b.awoken && b.on) Call(b, active ? "OnEnable" : "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.selfActive) ActiveChanged(child.gameObject, active);
        }

        // ---- destroy ----

        internal static void DestroyLater(Object o, float delay) => timers.Add(new Timer { target = o, due = now + delay });

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject root)
            {
                var all = new List<GameObject>(Tree(root));
                foreach (GameObject go in all)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour b) Ending(b);
                if (root.destroyed) return;
                root.transform.Attach(null);
                foreach (GameObject go in all)
                {
                    go.destroyed = true;
                    objects.Remove(go);
                    foreach (Component c in go.components)
                    {
                        c.destroyed = true;
                        if (c is MonoBehaviour b) behaviours.Remove(b);
                    }
                }
            }
            else if (o is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted.");
            }
            else if (o is Component comp)
            {
                if (comp is MonoBehaviour b) { Ending(b); behaviours.Remove(b); }
                comp.go.components.Remove(comp);
                comp.destroyed = true;
            }
            else
            {
                o.destroyed = true;
            }
        }

        private static void Ending(MonoBehaviour b)
        {
            if (!b.awoken || b.destroyed) return;
            if (b.on && b.go.Live) Call(b, "OnDisable");
            Call(b, "OnDestroy");
        }

        // Loading a scene removes every root object that was not kept with DontDestroyOnLoad.
        internal static void UnloadScene()
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parentT is null && !go.keepOnLoad && !go.IsPrefab) DestroyNow(go);
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour b, string method, float delay, float repeat) =>
            timers.Add(new Timer { owner = b, method = method, due = now + delay, repeat = repeat });

        private static void RunTimers(bool destroys)
        {
            foreach (Timer t in timers.ToArray())
            {
                if ((t.method == null) != destroys || !timers.Contains(t)) continue;
                if (!destroys && t.owner.destroyed) { timers.Remove(t); continue; }
                if (now < t.due - Eps) continue;
                if (destroys) { timers.Remove(t); DestroyNow(t.target); continue; }
                if (t.repeat > 0f) t.due += t.repeat;
                else timers.Remove(t);
                MethodInfo m = Find(t.owner.GetType(), t.method);
                if (m == null) Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
                else Run(t.owner, m, null);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            routines.Add(c);
            Advance(c);
            return c;
        }

        private static void Advance(Coroutine c)
        {
            while (c.stack.Count > 0 && !c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Report(ex); break; }
                if (!more) { c.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator inner) { c.stack.Push(inner); continue; }
                c.wait = y;
                c.frame = Time.frameCount;
                if (y is WaitForSeconds w) c.until = now + w.seconds;
                return;
            }
            c.done = true;
        }

        private static void Resume(bool endOfFrame)
        {
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.done || c.owner.destroyed || !c.owner.go.activeInHierarchy)
                {
                    c.done = true;
                    routines.Remove(c);
                    continue;
                }
                if ((c.wait is WaitForEndOfFrame) != endOfFrame || !Ready(c)) continue;
                Advance(c);
                if (c.done) routines.Remove(c);
            }
        }

        private static bool Ready(Coroutine c)
        {
            if (c.wait is WaitForEndOfFrame) return true;
            if (c.frame >= Time.frameCount) return false; // waits made this frame resume next frame
            switch (c.wait)
            {
                case WaitForSeconds _: return now >= c.until - Eps;
                case AsyncOperation op: return op.isDone;
                case Coroutine other: return other.done;
                default: return true;
            }
        }
    }
}
