// Stand-in for the Unity engine (UnityEngine): GameObject, Component, Behaviour and MonoBehaviour —
// components, tags and layers, activation (with Awake / OnEnable / OnDisable), SendMessage,
// coroutines and InvokeRepeating.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true, prefabRoot, keepOnLoad;
        private Transform t;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            FrameLoop.objects.Add(this);
        }

        public Transform transform => t;
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted as a tag here. Unity throws when a tag is set that is not defined
        /// in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is stored here. Unity accepts only layers 0 to 31 and logs an error for other
        /// values.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => selfActive;
        public bool activeInHierarchy => selfActive && (t.parentT is null || t.parentT.gameObject.activeInHierarchy);
        internal bool IsPrefab => prefabRoot || (!(t.parentT is null) && t.parentT.gameObject.IsPrefab);
        internal bool Live => !destroyed && activeInHierarchy && !IsPrefab;

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            bool parentActive = t.parentT is null || t.parentT.gameObject.activeInHierarchy;
            selfActive = value;
            if (parentActive && !IsPrefab && !destroyed) FrameLoop.ActiveChanged(this, value);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            if (c is Transform tr) t = tr;
            components.Add(c);
            if (c is MonoBehaviour mb) FrameLoop.behaviours.Add(mb);
        }

        // UI objects carry a RectTransform in place of the Transform, as in Unity.
        internal void UseRectTransform()
        {
            if (t is RectTransform) return;
            var r = new RectTransform { go = this };
            t.HandOver(r);
            components[components.IndexOf(t)] = r;
            t = r;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform) || type.Namespace == "UnityEngine.UI") UseRectTransform();
            if (typeof(Transform).IsAssignableFrom(type)) return t;
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour mb) FrameLoop.Wake(mb);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found && !c.destroyed) return found;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy) return default(T);
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in t.children)
            {
                found = child.gameObject.GetComponentInChildren<T>(includeInactive);
                if (found != null) return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            bool received = false;
            // Receivers are called whether or not the object is active. Unity sends no message to
            // an inactive object.
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || c.destroyed) continue;
                MethodInfo m = FrameLoop.Find(c.GetType(), methodName);
                if (m == null) continue;
                received = true;
                FrameLoop.Run(mb, m, m.GetParameters().Length == 0 ? null : new object[] { null });
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }

        public bool CompareTag(string tag) => go.CompareTag(tag);
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, options);
    }

    public class Behaviour : Component
    {
        internal bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour mb && mb.awoken && go.Live) FrameLoop.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => FrameLoop.StartCoroutine(this, routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => FrameLoop.AddInvoke(this, methodName, time, repeatRate);

        public static void print(object message) => Debug.Log(message);
    }
}
