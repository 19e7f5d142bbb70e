/*
 * Stand-in for DOTween (DG.Tweening): a small real tween engine with the members the game calls.
 * Tweens advance with the frames by Time.deltaTime, stepped by a hidden persistent MonoBehaviour
 * ("[DOTween]", made on the first tween). A tween reads its start value at its first step, sets the
 * end value exactly when done, fires OnComplete once after its last loop and is dropped; a tween
 * whose target object is destroyed stops without callback. A Sequence plays its appended tweens
 * one after another (its own timeline is linear; the eases of its tweens apply).
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>Unset means the default ease, OutQuad (as DOTween).</summary>
    public enum Ease { Unset, Linear, OutQuad, InOutBack }

    public abstract class Tween
    {
        internal Object target;
        internal Ease ease = Ease.Unset;
        internal int loops = 1, loopsDone;
        internal bool paused, nested, killed;
        internal TweenCallback onComplete;

        internal virtual bool TargetLost { get { return !ReferenceEquals(target, null) && target == null; } }
        /// <summary>Length of one loop in seconds.</summary>
        internal abstract float Duration { get; }
        /// <summary>Moves on by dt; true once every loop is done, with the unused time in left.</summary>
        internal abstract bool Advance(float dt, out float left);
        /// <summary>Back to the start of the first loop (start values already read are kept).</summary>
        internal abstract void Rewind();

        internal static void Fire(TweenCallback cb)
        {
            if (cb == null) return;
            try { cb(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static float Evaluate(Ease e, float t)
        {
            switch (e)
            {
                case Ease.Linear: return t;
                case Ease.InOutBack:
                    {
                        const float s = 1.70158f * 1.525f;
                        t *= 2;
                        if (t < 1) return 0.5f * (t * t * ((s + 1) * t - s));
                        t -= 2;
                        return 0.5f * (t * t * ((s + 1) * t + s) + 2);
                    }
                default: return -t * (t - 2); // OutQuad
            }
        }
    }

    public class Tweener : Tween
    {
        readonly float duration;
        readonly Action startup, finish;
        readonly Action<float> apply;
        internal bool rawTime;
        bool started;
        float position;

        internal Tweener(Object target, float duration, Action startup, Action<float> apply, Action finish)
        {
            this.target = target; this.duration = duration; this.startup = startup; this.apply = apply; this.finish = finish;
        }

        internal override float Duration { get { return duration; } }
        internal override void Rewind() { position = 0; loopsDone = 0; }

        internal override bool Advance(float dt, out float left)
        {
            if (!started) { started = true; startup(); }
            position += dt;
            while (position >= duration - 1e-5f) // the tolerance of WaitForSeconds: 12 steps of 1/60 make 0.2 s
            {
                finish();
                loopsDone++;
                position = Math.Max(0, position - duration);
                if (loops >= 0 && loopsDone >= Math.Max(1, loops)) { left = position; return true; }
                if (duration <= 1e-5f) { left = 0; return false; }
            }
            float t = position / duration;
            apply(rawTime ? t : Evaluate(ease, t));
            left = 0;
            return false;
        }
    }

    public class Sequence : Tween
    {
        internal readonly List<Tween> items = new List<Tween>();
        int index;

        internal override float Duration
        {
            get
            {
                float d = 0;
                foreach (Tween t in items) d += t.loops < 0 ? float.PositiveInfinity : t.Duration * Math.Max(1, t.loops);
                return d;
            }
        }
        internal override bool TargetLost { get { return items.Exists(t => t.TargetLost); } }
        internal override void Rewind() { index = 0; loopsDone = 0; foreach (Tween t in items) t.Rewind(); }

        internal override bool Advance(float dt, out float left)
        {
            left = dt;
            bool wrapped = false;
            while (true)
            {
                if (index < items.Count)
                {
                    Tween t = items[index];
                    if (!t.Advance(left, out left)) { left = 0; return false; }
                    Fire(t.onComplete);
                    index++;
                    continue;
                }
                loopsDone++;
                if (loops >= 0 && loopsDone >= Math.Max(1, loops)) return true;
                if (wrapped && Duration <= 0) { left = 0; return false; }
                wrapped = true;
                index = 0;
                foreach (Tween t in items) t.Rewind();
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();
        static DOTweenComponent driver;

        public static Sequence Sequence() { return Register(new Sequence()); }

        /// <summary>Pauses the running tweens of that target; returns how many were paused.</summary>
        public static int Pause(object targetOrId)
        {
            int n = 0;
            foreach (Tween t in active) if (!t.paused && !t.killed && Equals(t.target, targetOrId)) { t.paused = true; n++; }
            return n;
        }

        /// <summary>Kills the tweens of that target; returns how many were killed.</summary>
        public static int Kill(object targetOrId)
        {
            int n = 0;
            foreach (Tween t in active) if (!t.killed && Equals(t.target, targetOrId)) { t.killed = true; n++; }
            return n;
        }

        internal static T Register<T>(T t) where T : Tween
        {
            // A new world (first tween, or the engine was reset) gets a fresh driver and list.
            if (driver == null || !Engine.roots.Contains(driver.gameObject))
            {
                active.Clear();
                var go = new GameObject("[DOTween]");
                driver = go.AddComponent<DOTweenComponent>();
                Object.DontDestroyOnLoad(go);
            }
            active.Add(t);
            return t;
        }

        internal static void Step(float dt)
        {
            foreach (Tween t in active.ToArray())
            {
                if (t.killed || t.nested) { active.Remove(t); continue; }
                if (t.paused) continue;
                if (t.TargetLost) { t.killed = true; active.Remove(t); continue; }
                if (!t.Advance(dt, out _)) continue;
                t.killed = true;
                active.Remove(t);
                Tween.Fire(t.onComplete);
            }
        }
    }

    /// <summary>The hidden driver: steps every active tween once a frame.</summary>
    internal sealed class DOTweenComponent : MonoBehaviour
    {
        void Update() { DOTween.Step(Time.deltaTime); }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        /// <summary>-1 loops forever; 0 and 1 play once.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }

        /// <summary>The tween now plays inside the sequence, after the ones appended before it.</summary>
        public static Sequence Append(this Sequence s, Tween t)
        {
            if (t == null || t == s) return s;
            t.nested = true;
            DOTween.active.Remove(t);
            s.items.Add(t);
            return s;
        }
    }

    public static class TweenExtensions
    {
        public static T Pause<T>(this T t) where T : Tween { t.paused = true; return t; }
        /// <summary>The tween stops without its callback and is dropped at the next step.</summary>
        public static void Kill(this Tween t) { t.killed = true; }
    }

    public static class ShortcutExtensions
    {
        static Tweener To(Object target, float duration, Action startup, Action<float> apply, Action finish)
        {
            return DOTween.Register(new Tweener(target, duration, startup, apply, finish));
        }

        /// <summary>One float, from its value at the first step to endValue.</summary>
        static Tweener Float(Object target, float duration, Func<float> get, Action<float> set, float endValue)
        {
            float from = 0;
            return To(target, duration, () => from = get(), k => set(from + (endValue - from) * k), () => set(endValue));
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Float(target, duration, () => target.alpha, a => target.alpha = a, endValue);
        }

        /// <summary>Fades color.a, keeping the colour's r, g, b.</summary>
        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return Float(target, duration, () => target.color.a, a => SetAlpha(target, a), endValue);
        }

        static void SetAlpha(Graphic g, float a) { Color c = g.color; c.a = a; g.color = c; }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = default(Vector3);
            return To(target, duration, () => from = target.localScale,
                k => target.localScale = from + (endValue - from) * k, () => target.localScale = endValue);
        }

        /// <summary>Moves the world position's x; y and z stay as they are at each step.</summary>
        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return Float(target, duration, () => target.position.x, x => SetX(target, x), endValue);
        }

        static void SetX(Transform t, float x) { Vector3 p = t.position; p.x = x; t.position = p; }

        /// <summary>
        /// Shakes localPosition around its start: about vibrato shakes a second, each heading off at
        /// 180° ± randomness from the last, within strength (shrinking to nothing when fadeOut), and
        /// ends back at the start. snapping rounds the position to whole units.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10,
            float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            int shakes = Math.Max(2, (int)(vibrato * duration));
            Vector3 start = default(Vector3), a = Vector3.zero, b = Vector3.zero;
            int segment = -1;
            float angle = Random.Range(0f, 360f);
            Action<Vector3> place = o =>
            {
                Vector3 p = start + o;
                target.localPosition = snapping ? new Vector3(MathF.Round(p.x), MathF.Round(p.y), MathF.Round(p.z)) : p;
            };
            Tweener tw = To(target, duration, () => start = target.localPosition, k =>
            {
                int seg = Math.Min(shakes - 1, (int)(k * shakes));
                if (seg < segment) { segment = -1; b = Vector3.zero; }
                while (segment < seg)
                {
                    segment++;
                    a = b;
                    if (segment == shakes - 1) { b = Vector3.zero; continue; }
                    angle += 180 + Random.Range(-randomness, randomness);
                    float r = angle * Mathf.Deg2Rad, decay = fadeOut ? 1 - (float)segment / shakes : 1;
                    b = new Vector3(MathF.Cos(r) * strength.x, MathF.Sin(r) * strength.y, Random.Range(-1f, 1f) * strength.z) * decay;
                }
                place(a + (b - a) * (k * shakes - seg));
            }, () => place(Vector3.zero));
            tw.rawTime = true;
            return tw;
        }
    }
}
