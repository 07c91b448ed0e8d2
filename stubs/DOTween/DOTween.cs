// Stand-in for DOTween (DG.Tweening): tweens of transforms, UI and sprites, stepped once a frame by the engine.
// A tween takes its start value when it starts, after its delay, and stops when its target is destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Linear, InQuad, OutQuad, InCirc, OutBounce }

    public enum PathType { CatmullRom }

    public enum PathMode { Sidescroller2D }

    public delegate void TweenCallback();

    public class Tweener
    {
        readonly UnityEngine.Object target;
        readonly float duration;
        readonly Action begin;
        readonly Action<float> apply;
        Ease ease = Ease.OutQuad;
        float delay, elapsed;
        bool started;
        TweenCallback onUpdate, onComplete;

        internal Tweener(UnityEngine.Object target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
        }

        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }

        public Tweener SetDelay(float delay) { this.delay = delay; return this; }

        public Tweener OnUpdate(TweenCallback action) { onUpdate = action; return this; }

        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

        /// <summary>Whether the tween ignores the time scale; there is none here.</summary>
        public Tweener SetUpdate(bool isIndependentUpdate) => this;

        /// <summary>Advances the tween; true once it has ended.</summary>
        internal bool Step(float dt)
        {
            if (!ReferenceEquals(target, null) && !target) return true;
            elapsed += dt;
            if (elapsed < delay) return false;
            if (!started)
            {
                started = true;
                begin();
            }
            float t = duration <= 0f ? 1f : Math.Min(1f, (elapsed - delay) / duration);
            apply(Evaluate(t));
            onUpdate?.Invoke();
            if (t < 1f) return false;
            onComplete?.Invoke();
            return true;
        }

        float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InCirc: return 1f - (float)Math.Sqrt(1f - t * t);
                case Ease.OutBounce:
                    if (t < 1f / 2.75f) return 7.5625f * t * t;
                    if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f;
                    return 7.5625f * t * t + 0.984375f;
                default: return t * (2f - t);
            }
        }
    }

    public static class DOTween
    {
        static readonly List<Tweener> tweens = new List<Tweener>();

        public static Tweener To(Func<double> getter, Action<double> setter, double endValue, float duration)
        {
            double from = 0;
            return Add(null, duration, () => from = getter(), e => setter(from + (endValue - from) * e));
        }

        public static void KillAll() => tweens.Clear();

        internal static Tweener Add(UnityEngine.Object target, float duration, Action begin, Action<float> apply)
        {
            Tweener tween = new Tweener(target, duration, begin, apply);
            tweens.Add(tween);
            return tween;
        }

        /// <summary>Steps every tween in the order made; called by the engine once a frame.</summary>
        internal static void Update(float dt)
        {
            foreach (Tweener tween in tweens.ToArray())
                if (tween.Step(dt)) tweens.Remove(tween);
        }
    }

    public static class ShortcutExtensions
    {
        static readonly System.Random shake = new System.Random();

        public static Tweener DOScale(this Transform target, float endValue, float duration) => target.DOScale(Vector3.one * endValue, duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = default;
            return DOTween.Add(target, duration, () => from = target.localScale, e => target.localScale = Vector3.Lerp(from, endValue, e));
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = default;
            return DOTween.Add(target, duration, () => from = target.position, e => target.position = Vector3.Lerp(from, endValue, e));
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            float from = 0f;
            return DOTween.Add(target, duration, () => from = target.position.y, e =>
            {
                Vector3 p = target.position;
                target.position = new Vector3(p.x, from + (endValue - from) * e, p.z);
            });
        }

        /// <summary>Moves through the waypoints, from where the target is, on a Catmull-Rom curve.</summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution = 10)
        {
            Vector3[] points = new Vector3[path.Length + 1];
            return DOTween.Add(target, duration, () =>
            {
                points[0] = target.position;
                Array.Copy(path, 0, points, 1, path.Length);
            }, e =>
            {
                int last = points.Length - 1;
                // Each segment between two points gets an equal share of the time whatever its
                // length, and the resolution argument is ignored, whereas DOTween keeps an even
                // speed along the whole path. With two waypoints, points has 3 entries and last is
                // 2, so e = 0.75 gives i = 1 and t = 0.5, halfway between path[0] and path[1].
                int i = Math.Min((int)(e * last), last - 1);
                float t = e * last - i;
                Vector3 p0 = points[Math.Max(i - 1, 0)], p1 = points[i], p2 = points[i + 1], p3 = points[Math.Min(i + 2, last)];
                target.position = 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (t * t) + (3f * p1 - p0 - 3f * p2 + p3) * (t * t * t));
            });
        }

        /// <summary>Shakes the scale by up to strength, less and less, and ends at the scale it started from.</summary>
        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            Vector3 from = default;
            return DOTween.Add(target, duration, () => from = target.localScale, e =>
            {
                // A new random amount is drawn every frame and added alike to all three axes, and
                // vibrato and randomness are ignored, whereas DOTween uses them to set how often
                // and in which directions it shakes.
                float amount = e >= 1f ? 0f : strength * (fadeOut ? 1f - e : 1f) * (float)(shake.NextDouble() * 2.0 - 1.0);
                target.localScale = from + Vector3.one * amount;
            }).SetEase(Ease.Linear);
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            Vector2 from = default;
            return DOTween.Add(target, duration, () => from = target.anchoredPosition, e => target.anchoredPosition = Vector2.Lerp(from, endValue, e));
        }

        public static Tweener DOFade(this Image target, float endValue, float duration) => Fade(target, () => target.color, c => target.color = c, endValue, duration);

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) => Fade(target, () => target.color, c => target.color = c, endValue, duration);

        static Tweener Fade(UnityEngine.Object target, Func<Color> get, Action<Color> set, float endValue, float duration)
        {
            float from = 0f;
            return DOTween.Add(target, duration, () => from = get().a, e =>
            {
                Color c = get();
                set(new Color(c.r, c.g, c.b, from + (endValue - from) * e));
            });
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            float from = 0f;
            return DOTween.Add(target, duration, () => from = target.fillAmount, e => target.fillAmount = from + (endValue - from) * e);
        }
    }
}
