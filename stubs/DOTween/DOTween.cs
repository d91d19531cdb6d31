// Stand-in for DOTween's entry points (DG.Tweening): the tweens advance only through ManualUpdate, called by the host loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public static partial class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        internal static readonly System.Random Random = new System.Random();

        internal static void Add(Tween t) => tweens.Add(t);

        /// <summary>Advances every tween by the frame's time (unscaled for SetUpdate(true) ones); completed tweens are killed, and so is one that throws (logged, as in safe mode).</summary>
        public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || t.nested) continue;
                if (t.Orphaned) { t.Despawn(); continue; }
                t.elapsed += t.unscaled ? unscaledDeltaTime : deltaTime;
                try { t.Goto(t.elapsed); }
                catch (Exception e) { Debug.LogException(e); t.Despawn(); }
                if (t.complete) t.Despawn();
            }
            tweens.RemoveAll(t => !t.active);
        }

        /// <summary>Forgets every tween at once, without callbacks.</summary>
        public static int KillAll()
        {
            int n = tweens.Count;
            foreach (Tween t in tweens) t.active = false;
            tweens.Clear();
            return n;
        }

        /// <summary>Kills the tweens of <paramref name="target"/>, those inside sequences too.</summary>
        public static int Kill(object target, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || !ReferenceEquals(t.target, target)) continue;
                t.Kill(complete);
                n++;
            }
            return n;
        }

        public static Sequence Sequence() => new Sequence();

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            new Tweener(duration, () => { float s = getter(); return p => setter(s + (endValue - s) * p); });

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) =>
            new Tweener(duration, () => { Vector3 s = getter(); return p => setter(s + (endValue - s) * p); });

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) =>
            new Tweener(duration, () => { Color s = getter(); return p => setter(s + (endValue - s) * p); });

        /// <summary>Tweens a virtual float from <paramref name="startValue"/> to <paramref name="endValue"/>.</summary>
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration) =>
            new Tweener(duration, () => p => setter(startValue + (endValue - startValue) * p));
    }

    public static partial class DOVirtual
    {
        public static Tweener Float(float from, float to, float duration, Action<float> onVirtualUpdate) =>
            DOTween.To(new DOSetter<float>(onVirtualUpdate), from, to, duration);

        /// <summary>Calls <paramref name="callback"/> after <paramref name="delay"/> seconds (unscaled by default).</summary>
        public static Tween DelayedCall(float delay, Action callback, bool ignoreTimeScale = true) =>
            DOTween.Sequence().AppendInterval(delay).AppendCallback(callback).SetUpdate(ignoreTimeScale);
    }
}
