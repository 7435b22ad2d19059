// Stand-in for DOTween (DG.Tweening): each tween moves its value from where it starts to its end over its
// duration, advanced by the frame loop in scaled time (unscaled after SetUpdate(true)); shakes end where they
// began; a tween whose target is destroyed stops.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public enum Ease { OutQuad, Linear }
    public delegate void TweenCallback();

    public class Tweener
    {
        internal Object target;
        internal float duration, delay, elapsed;
        internal bool unscaled, paused;
        internal Ease ease;
        internal Func<Action<float>> begin;
        Action<float> apply;
        TweenCallback complete;

        public Tweener SetEase(Ease value) { ease = value; return this; }
        public Tweener SetUpdate(bool isIndependentUpdate) { unscaled = isIndependentUpdate; return this; }
        public Tweener SetDelay(float value) { delay = value; return this; }
        public Tweener OnComplete(TweenCallback action) { complete = action; return this; }
        public void Pause() => paused = true;
        public void Kill() => DOTween.tweens.Remove(this);

        /// <summary>Returns false once the tween is over.</summary>
        internal bool Step(float scaled, float real)
        {
            if (target == null) return false;
            if (paused) return true;
            float dt = unscaled ? real : scaled;
            if (delay > 0)
            {
                delay -= dt;
                if (delay > 0) return true;
                dt = -delay;
            }
            apply ??= begin();
            elapsed += dt;
            float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            apply(ease == Ease.Linear ? t : t * (2 - t));
            if (t < 1) return true;
            complete?.Invoke();
            return false;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Step(float scaled, float real)
        {
            foreach (var t in tweens.ToArray())
                if (tweens.Contains(t) && !t.Step(scaled, real)) tweens.Remove(t);
        }

        internal static Tweener To(Object target, float duration, Func<Action<float>> begin)
        {
            var t = new Tweener { target = target, duration = duration, begin = begin };
            tweens.Add(t);
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener Move(Transform t, float duration, bool local, Func<Vector3, Vector3> end) => DOTween.To(t, duration, () =>
        {
            var from = local ? t.localPosition : t.position;
            var to = end(from);
            return k =>
            {
                if (local) t.localPosition = Vector3.Lerp(from, to, k);
                else t.position = Vector3.Lerp(from, to, k);
            };
        });

        public static Tweener DOLocalMove(this Transform t, Vector3 end, float duration) => Move(t, duration, true, p => end);
        public static Tweener DOLocalMoveX(this Transform t, float end, float duration) => Move(t, duration, true, p => new Vector3(end, p.y, p.z));
        public static Tweener DOLocalMoveY(this Transform t, float end, float duration) => Move(t, duration, true, p => new Vector3(p.x, end, p.z));
        public static Tweener DOMove(this Transform t, Vector3 end, float duration) => Move(t, duration, false, p => end);
        public static Tweener DOMoveY(this Transform t, float end, float duration) => Move(t, duration, false, p => new Vector3(p.x, end, p.z));

        public static Tweener DOScale(this Transform t, float end, float duration) => DOTween.To(t, duration, () =>
        {
            var from = t.localScale;
            return k => t.localScale = Vector3.Lerp(from, Vector3.one * end, k);
        });

        static Tweener Fade(Object target, float end, float duration, Func<float> get, Action<float> set) => DOTween.To(target, duration, () =>
        {
            float from = get();
            return k => set(from + (end - from) * k);
        });

        public static Tweener DOFade(this Graphic g, float end, float duration)
            => Fade(g, end, duration, () => g.color.a, a => g.color = new Color(g.color.r, g.color.g, g.color.b, a));
        public static Tweener DOFade(this CanvasGroup g, float end, float duration) => Fade(g, end, duration, () => g.alpha, a => g.alpha = a);

        static Tweener Shake(Transform t, float duration, Vector3 strength, bool rotation) => DOTween.To(t, duration, () =>
        {
            var from = rotation ? t.localEulerAngles : t.localPosition;
            return k =>
            {
                float r() => (float)(UnityEngine.Random.source.NextDouble() * 2 - 1) * (1 - k);
                var v = k >= 1 ? from : from + new Vector3(strength.x * r(), strength.y * r(), strength.z * r());
                if (rotation) t.localEulerAngles = v;
                else t.localPosition = v;
            };
        });

        public static Tweener DOShakePosition(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90,
            bool snapping = false, bool fadeOut = true) => Shake(t, duration, strength, false);
        public static Tweener DOShakeRotation(this Transform t, float duration, Vector3 strength, int vibrato = 10) => Shake(t, duration, strength, true);
    }
}
