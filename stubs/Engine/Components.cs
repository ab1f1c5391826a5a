// Stand-in for the Unity engine (UnityEngine): the built-in components and assets the scripts
// touch — Camera (perspective projection on Screen.width/height), Light, Renderer, MeshRenderer,
// LineRenderer, Material, Texture2D (a blank screen holds nothing to read), AnimationCurve,
// ParticleSystem, AudioSource and Animator (its current state is set by host code, as the
// controller would). Nothing is drawn or played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private static Camera assigned;

        public float fieldOfView = 60f;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);

        // The camera host code set, else the first live, enabled camera tagged "MainCamera".
        public static Camera main
        {
            get
            {
                if (assigned != null) return assigned;
                foreach (GameObject go in FrameLoop.objects)
                    if (go.Live && go.CompareTag("MainCamera") && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
            set { assigned = value; }
        }

        private float TanHalfFov => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
        private static float Aspect => Screen.width / (float)Screen.height;

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float depth = Math.Abs(p.z) < 1e-6f ? 1e-6f : p.z;
            float nx = p.x / (depth * TanHalfFov * Aspect), ny = p.y / (depth * TanHalfFov);
            return new Vector3((nx + 1f) / 2f * Screen.width, (ny + 1f) / 2f * Screen.height, p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float nx = position.x / Screen.width * 2f - 1f, ny = position.y / Screen.height * 2f - 1f;
            Vector3 p = new Vector3(nx * position.z * TanHalfFov * Aspect, ny * position.z * TanHalfFov, position.z);
            return transform.position + transform.rotation * p;
        }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        private Vector3[] points = new Vector3[0];
        public Color startColor = Color.white, endColor = Color.white;
        public float widthMultiplier = 1f;
        public AnimationCurve widthCurve;

        public int positionCount
        {
            get { return points.Length; }
            set { Array.Resize(ref points, Math.Max(0, value)); }
        }

        public void SetVertexCount(int count) { positionCount = count; }
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public Vector3 GetPosition(int index) => points[index];
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        // Widths only shape what is drawn, and nothing is.
        public void SetWidth(float start, float end) { }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Color color = Color.white;

        public Vector2 mainTextureOffset { get { return offsets.TryGetValue("_MainTex", out Vector2 v) ? v : Vector2.zero; } set { SetTextureOffset("_MainTex", value); } }
        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
    }

    public enum TextureFormat { RGB24 = 3 }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        // Nothing is drawn, so the screen holds nothing to read; a region past the screen or the
        // texture gets Unity's error.
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
        {
            if (source.x < 0 || source.y < 0 || source.x + source.width > Screen.width || source.y + source.height > Screen.height
                || destX + source.width > width || destY + source.height > height)
                Debug.LogError("Trying to read pixel out of bounds");
        }

        // There is no graphics card to upload the pixels to.
        public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false) { }
    }

    public class AnimationCurve
    {
        private readonly List<Vector2> keys = new List<Vector2>();

        public int AddKey(float time, float value)
        {
            int i = keys.FindIndex(k => k.x > time);
            if (i < 0) i = keys.Count;
            keys.Insert(i, new Vector2(time, value));
            return i;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public struct AnimatorStateInfo
    {
        internal string stateName;
        public float normalizedTime { get; internal set; }
        public bool IsName(string name) => name == stateName || name == "Base Layer." + stateName;
    }

    public class Animator : Behaviour
    {
        // Triggers are kept as bools that stay set, so host code can read them.
        [NonSerialized] private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized] internal AnimatorStateInfo state;

        public void SetTrigger(string name) { bools[name] = true; }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => state;
    }
}
