// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.Events):
// AsyncOperation, SceneManager (scenes hold nothing: loading one only sets the active build index
// and removes the objects not kept with DontDestroyOnLoad) and the UnityAction delegates.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal int sceneIndex;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        private static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        private static int active;

        public static int sceneCount { get; set; } = 1;
        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        // Progress reaches 0.9 on the next frame and stays there while allowSceneActivation is
        // false; once it is true, the scene becomes active on a following frame.
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation { sceneIndex = sceneBuildIndex };
            loads.Add(op);
            return op;
        }

        internal static void Step()
        {
            foreach (AsyncOperation op in loads.ToArray())
            {
                if (op.progress < 0.9f) { op.progress = 0.9f; continue; }
                if (!op.allowSceneActivation) continue;
                loads.Remove(op);
                FrameLoop.UnloadScene();
                active = op.sceneIndex;
                op.progress = 1f;
                op.isDone = true;
            }
        }

        internal static void Reset()
        {
            loads.Clear();
            active = 0;
            sceneCount = 1;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}
