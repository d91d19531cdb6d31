// Stand-in for DOTween's shortcuts (DG.Tweening): tweens of transforms, UI graphics, canvas groups and materials; the component is the tween's target.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static partial class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(duration, () => { Vector3 s = target.localScale; return p => target.localScale = s + (endValue - s) * p; }, target);

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            new Tweener(duration, () =>
            {
                Vector3 s = target.localEulerAngles, d = RotationDelta(s, endValue, mode);
                return p => target.localEulerAngles = s + d * p;
            }, target);

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            new Tweener(duration, () =>
            {
                Vector3 s = target.eulerAngles, d = RotationDelta(s, endValue, mode);
                return p => target.eulerAngles = s + d * p;
            }, target);

        /// <summary>Fast: the shortest way per axis; FastBeyond360: the whole way to the end angles.</summary>
        static Vector3 RotationDelta(Vector3 start, Vector3 end, RotateMode mode)
        {
            Vector3 d = end - start;
            if (mode == RotateMode.Fast) d = new Vector3(Shortest(d.x), Shortest(d.y), Shortest(d.z));
            return d;
        }

        static float Shortest(float angle)
        {
            angle %= 360f;
            if (angle > 180f) angle -= 360f;
            if (angle < -180f) angle += 360f;
            return angle;
        }

        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool fadeOut = true) =>
            target.DOShakeScale(duration, new Vector3(strength, strength, strength), vibrato, randomness, fadeOut);

        /// <summary>Shakes the scale around its start: <paramref name="vibrato"/> swings of alternating sign (each shortened at random by up to randomness/180), fading out if asked, back to the start at the end.</summary>
        public static Tweener DOShakeScale(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool fadeOut = true) =>
            new Tweener(duration, () =>
            {
                Vector3 s = target.localScale;
                int n = Math.Max(vibrato, 1);
                var knots = new Vector3[n + 2];
                for (int i = 0; i < n; i++)
                {
                    float amp = (fadeOut ? (float)(n - i) / n : 1f) * (i % 2 == 0 ? 1f : -1f);
                    amp *= 1f - (float)DOTween.Random.NextDouble() * Math.Clamp(randomness, 0f, 180f) / 180f;
                    knots[i + 1] = strength * amp;
                }
                return p =>
                {
                    float x = Math.Clamp(p, 0f, 1f) * (n + 1);
                    int k = Math.Min((int)x, n);
                    target.localScale = s + knots[k] + (knots[k + 1] - knots[k]) * (x - k);
                };
            }, target);

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) =>
            new Tweener(duration, () => { Vector2 s = target.anchoredPosition; return p => target.anchoredPosition = s + (endValue - s) * p; }, target);

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration) =>
            new Tweener(duration, () =>
            {
                float s = target.anchoredPosition.y;
                return p =>
                {
                    Vector2 v = target.anchoredPosition;
                    v.y = s + (endValue - s) * p;
                    target.anchoredPosition = v;
                };
            }, target);

        /// <summary>Fades an Image or a text (any Graphic).</summary>
        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            new Tweener(duration, () =>
            {
                float s = target.color.a;
                return p =>
                {
                    Color c = target.color;
                    c.a = s + (endValue - s) * p;
                    target.color = c;
                };
            }, target);

        public static Tweener DOColor(this Graphic target, Color endValue, float duration) =>
            new Tweener(duration, () => { Color s = target.color; return p => target.color = s + (endValue - s) * p; }, target);

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            new Tweener(duration, () => { float s = target.alpha; return p => target.alpha = s + (endValue - s) * p; }, target);

        /// <summary>Tweens the material's color <paramref name="property"/>.</summary>
        public static Tweener DOColor(this Material target, Color endValue, string property, float duration) =>
            new Tweener(duration, () =>
            {
                Color s = target.GetColor(property);
                return p => target.SetColor(property, s + (endValue - s) * p);
            }, target);

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
    }
}
