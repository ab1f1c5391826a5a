// Stand-in for the Unity engine's player: the one entry through which host code (the example, the
// tests) does what Unity does around the scripts — steps frames, sets the input of the next frame
// and the animator's current state, marks prefabs, and starts over with an empty world.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        // Exceptions thrown by scripts, which the frame loop logs and goes on after, as Unity does.
        public static IReadOnlyList<Exception> Exceptions => FrameLoop.errors;

        public static void Reset()
        {
            FrameLoop.Reset();
            SceneManager.Reset();
            DG.Tweening.DOTween.Reset();
            PlayerPrefs.DeleteAll();
            Camera.main = null;
        }

        public static void Step(float deltaTime = 1f / 60f) => FrameLoop.Step(deltaTime);

        public static void Run(float seconds, float deltaTime = 1f / 60f)
        {
            for (float t = 0f; t < seconds - 1e-4f; t += deltaTime) FrameLoop.Step(deltaTime);
        }

        // A prefab takes no part in the frame loop; its clones do.
        public static GameObject Prefab(GameObject go)
        {
            go.prefabRoot = true;
            return go;
        }

        // Input for the next frame: a press sets down and held, a release sets up.
        public static void Press(int button) { Input.down[button] = Input.held[button] = true; }
        public static void Release(int button) { Input.held[button] = false; Input.up[button] = true; }
        public static void Key(KeyCode key) { Input.keysDown.Add(key); }
        public static void MouseAt(Vector3 screenPoint) { Input.mousePosition = screenPoint; }

        public static void SetState(Animator animator, string stateName, float normalizedTime)
        {
            animator.state.stateName = stateName;
            animator.state.normalizedTime = normalizedTime;
        }
    }
}
