// Stand-in for DOTween (DG.Tweening): tweens that run on the engine's frame loop on scaled time,
// with the OutQuad ease DOTween uses by default. Only the calls the scripts make are here:
// DOTween.To, the Transform / Camera / Light / Image / Text / Material shortcuts, and the null-safe
// OnComplete, Kill, Play, Pause and IsPlaying extensions, and DOKill by target.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    /// <summary>
    /// Each tween reads its start value on its first step, not when it is made, so a value changed
    /// between creation and the next Step is where it starts.
    /// </summary>
    public class Tween
    {
        internal Object target;
        internal float duration, elapsed;
        internal bool started, paused, killed;
        internal Action begin;
        internal Action<float> apply;
        internal Action onComplete;

        internal void Update(float dt)
        {
            if (!started) { started = true; begin?.Invoke(); }
            elapsed = Math.Min(duration, elapsed + dt);
            float t = duration <= 0f ? 1f : elapsed / duration;
            apply(t * (2f - t));
            if (elapsed >= duration) Finish();
        }

        internal void Finish()
        {
            killed = true;
            onComplete?.Invoke();
        }
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration) =>
            Run<Tweener>(null, duration, getter, setter, endValue);

        internal static T Run<T>(Object target, float duration, Func<float> getter, Action<float> setter, float endValue) where T : Tween, new()
        {
            float from = 0f;
            var tw = new T { target = target, duration = duration };
            tw.begin = () => from = getter();
            tw.apply = t => setter(from + (endValue - from) * t);
            tweens.Add(tw);
            return tw;
        }

        internal static Tweener Lerp<V>(Object target, float duration, Func<V> getter, Action<V> setter, V endValue, Func<V, V, float, V> lerp)
        {
            V from = default(V);
            var tw = new Tweener { target = target, duration = duration };
            tw.begin = () => from = getter();
            tw.apply = t => setter(lerp(from, endValue, t));
            tweens.Add(tw);
            return tw;
        }

        internal static void Step(float dt)
        {
            foreach (Tween tw in tweens.ToArray())
            {
                if (!(tw.target is null) && tw.target == null) tw.killed = true; // its target was destroyed
                if (!tw.killed && !tw.paused) tw.Update(dt);
                if (tw.killed) tweens.Remove(tw);
            }
        }

        internal static int Kill(Object target, bool complete)
        {
            List<Tween> hit = tweens.FindAll(tw => ReferenceEquals(tw.target, target) && !tw.killed);
            hit.ForEach(tw => tw.Kill(complete));
            return hit.Count;
        }

        internal static void Reset() { tweens.Clear(); }
    }

    public static class TweenExtensions
    {
        public static T OnComplete<T>(this T t, Action action) where T : Tween { if (t != null) t.onComplete = action; return t; }
        public static void Play(this Tween t) { if (t != null) t.paused = false; }
        public static void Pause(this Tween t) { if (t != null) t.paused = true; }
        public static bool IsPlaying(this Tween t) => t != null && !t.killed && !t.paused;

        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || t.killed) return;
            if (complete) { if (!t.started) { t.started = true; t.begin?.Invoke(); } t.apply(1f); t.Finish(); }
            t.killed = true;
        }
    }

    public static class ShortcutExtensions
    {
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        private static Vector3 With(Vector3 v, int axis, float value) { v[axis] = value; return v; }

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) =>
            DOTween.Lerp(t, duration, () => t.position, v => t.position = v, endValue, Vector3.Lerp);
        public static Tweener DOMoveY(this Transform t, float endValue, float duration) =>
            DOTween.Run<Tweener>(t, duration, () => t.position.y, y => t.position = With(t.position, 1, y), endValue);
        public static Tweener DOMoveZ(this Transform t, float endValue, float duration) =>
            DOTween.Run<Tweener>(t, duration, () => t.position.z, z => t.position = With(t.position, 2, z), endValue);
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration) =>
            DOTween.Lerp(t, duration, () => t.localPosition, v => t.localPosition = v, endValue, Vector3.Lerp);
        /// <summary>
        /// Euler angles are blended one by one here, so a turn from 350 to 10 degrees sweeps 340
        /// degrees backwards. DOTween's default rotate mode instead takes the shortest way, which
        /// is 20 degrees.
        /// </summary>
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration) =>
            DOTween.Lerp(t, duration, () => t.eulerAngles, v => t.eulerAngles = v, endValue, Vector3.Lerp);
        public static Tweener DOScale(this Transform t, float endValue, float duration) =>
            DOTween.Lerp(t, duration, () => t.localScale, v => t.localScale = v, Vector3.one * endValue, Vector3.Lerp);
        public static Tweener DOScaleX(this Transform t, float endValue, float duration) =>
            DOTween.Run<Tweener>(t, duration, () => t.localScale.x, x => t.localScale = With(t.localScale, 0, x), endValue);
        public static Tweener DOScaleY(this Transform t, float endValue, float duration) =>
            DOTween.Run<Tweener>(t, duration, () => t.localScale.y, y => t.localScale = With(t.localScale, 1, y), endValue);
        public static Tweener DOScaleZ(this Transform t, float endValue, float duration) =>
            DOTween.Run<Tweener>(t, duration, () => t.localScale.z, z => t.localScale = With(t.localScale, 2, z), endValue);

        public static Tweener DOFieldOfView(this Camera c, float endValue, float duration) =>
            DOTween.Run<Tweener>(c, duration, () => c.fieldOfView, f => c.fieldOfView = f, endValue);
        public static Tweener DOColor(this Camera c, Color endValue, float duration) =>
            DOTween.Lerp(c, duration, () => c.backgroundColor, v => c.backgroundColor = v, endValue, Color.Lerp);
        public static Tweener DOColor(this Light l, Color endValue, float duration) =>
            DOTween.Lerp(l, duration, () => l.color, v => l.color = v, endValue, Color.Lerp);
        public static Tweener DOColor(this Graphic g, Color endValue, float duration) =>
            DOTween.Lerp(g, duration, () => g.color, v => g.color = v, endValue, Color.Lerp);
        public static Tweener DOOffset(this Material m, Vector2 endValue, float duration) =>
            DOTween.Lerp(m, duration, () => m.mainTextureOffset, v => m.mainTextureOffset = v, endValue, Vector2.Lerp);
    }
}
