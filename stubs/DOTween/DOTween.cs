// Stand-in for DOTween (DG.Tweening): a small working tween engine run on the stand-in frame loop; written from the callers in src.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { OutQuad, InOutSine }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();
        static DOTweenRunner runner;

        public static void Init() { EnsureRunner(); }

        internal static T Add<T>(T t) where T : Tween
        {
            EnsureRunner();
            active.Add(t);
            return t;
        }

        static void EnsureRunner()
        {
            if (runner != null) return;
            active.Clear(); // a new runner means the engine was reset: old tweens' targets are gone
            var go = new GameObject("[DOTween]");
            UnityEngine.Object.DontDestroyOnLoad(go);
            runner = go.AddComponent<DOTweenRunner>();
        }

        internal static void Tick()
        {
            foreach (var t in active.ToArray())
            {
                if (!t.active) continue;
                if (t.target == null) { t.active = false; continue; } // target destroyed: the tween dies with it
                t.Advance(t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
            }
            active.RemoveAll(t => !t.active);
        }
    }

    // Hidden runner on a DontDestroyOnLoad GameObject: drives every tween once per frame.
    internal class DOTweenRunner : MonoBehaviour
    {
        void Update() { DOTween.Tick(); }
    }

    public abstract class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal bool isIndependentUpdate, active = true, started;

        internal void Advance(float dt)
        {
            if (!started) { started = true; Begin(); }
            elapsed += dt;
            float t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
            Apply(t, Eased(t));
            if (t >= 1) active = false;
        }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.InOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1) / 2;
                default: return 1 - (1 - t) * (1 - t); // OutQuad
            }
        }

        internal abstract void Begin();
        internal abstract void Apply(float t, float eased);
    }

    public abstract class Tweener : Tween { }

    // One tweener driven by delegates: Begin captures the start values, Apply writes the value for time t.
    internal sealed class DelegateTweener : Tweener
    {
        internal Action begin;
        internal Action<float, float> apply;
        internal override void Begin() { begin?.Invoke(); }
        internal override void Apply(float t, float eased) { apply(t, eased); }
    }

    public static class ShortcutExtensions
    {
        static Tweener Make(Transform target, float duration, Action begin, Action<float, float> apply)
        {
            return DOTween.Add(new DelegateTweener { target = target, duration = duration, begin = begin, apply = apply });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return Make(target, duration, () => from = target.localScale,
                (t, e) => target.localScale = Vector3.LerpUnclamped(from, endValue, e));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            return Make(target, duration, () => from = target.localPosition, (t, e) =>
            {
                Vector3 p = Vector3.LerpUnclamped(from, endValue, e);
                if (snapping) p = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
                target.localPosition = p;
            });
        }

        // Shakes the scale around its value at start and puts it back at the end. The shake is a
        // plain sine of `vibrato` cycles per duration; randomness is not used.
        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool fadeOut = true)
        {
            Vector3 from = Vector3.zero;
            return Make(target, duration, () => from = target.localScale, (t, e) =>
            {
                if (t >= 1) { target.localScale = from; return; }
                float amount = strength * Mathf.Sin(2 * Mathf.PI * vibrato * t) * (fadeOut ? 1 - t : 1);
                target.localScale = from + new Vector3(amount, amount, amount);
            });
        }
    }

    public static class TweenSettingsExtensions
    {
        // isIndependentUpdate true: the tween runs on unscaled time (goes on while timeScale is 0).
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.isIndependentUpdate = isIndependentUpdate; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
    }
}
