// Stand-in for DOTween's tweens and sequences (DG.Tweening): a small working replacement, not the real library.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast, FastBeyond360 }

    /// <summary>A timeline played by <see cref="DOTween.ManualUpdate"/>: delay, then its loops.</summary>
    public abstract partial class Tween
    {
        internal object target;
        internal GameObject link;
        internal float delay, duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool unscaled, active = true, started, complete, nested;
        internal Action onStart, onUpdate, onComplete;

        internal float FullDuration => delay + (loops < 0 ? float.PositiveInfinity : duration * Math.Max(loops, 1));

        /// <summary>True when the linked object or the Unity target was destroyed.</summary>
        internal bool Orphaned => (link is not null && link == null) || (target is UnityEngine.Object o && o == null);

        /// <summary>Renders the tween at time <paramref name="time"/> since it was played, its delay included.</summary>
        internal void Goto(float time)
        {
            if (!active) return;
            if (Orphaned) { Despawn(); return; }
            float local = time - delay;
            if (local < 0f) return;
            if (!started)
            {
                started = true;
                Startup();
                onStart?.Invoke();
                if (!active) return;
            }
            int n = Math.Max(loops, 1), loop = 0;
            float inLoop = local;
            bool end = false;
            if (duration <= 0f) { loop = n - 1; inLoop = 0f; end = true; }
            else if (!float.IsPositiveInfinity(duration))
            {
                loop = (int)Math.Floor(local / duration);
                inLoop = local - loop * duration;
                if (loops >= 0 && loop >= n) { loop = n - 1; inLoop = duration; end = true; }
            }
            if (loopType == LoopType.Yoyo && loop % 2 == 1) inLoop = duration - inLoop;
            Render(loop, inLoop);
            if (!active) return;
            onUpdate?.Invoke();
            if (end && !complete)
            {
                complete = true;
                onComplete?.Invoke();
            }
        }

        internal virtual void Startup() { }

        internal abstract void Render(int loop, float inLoop);

        internal virtual void Rewind() => complete = false;

        internal virtual void Despawn()
        {
            if (!active) return;
            active = false;
        }
    }

    /// <summary>A tween of one value: its start is read when it starts (after its delay).</summary>
    public partial class Tweener : Tween
    {
        readonly Func<Action<float>> setup;
        Action<float> apply;

        /// <param name="setup">Reads the start value and returns the setter of the eased progress (0..1, beyond for overshooting eases).</param>
        internal Tweener(float duration, Func<Action<float>> setup, object target = null)
        {
            this.duration = duration;
            this.setup = setup;
            this.target = target;
            DOTween.Add(this);
        }

        internal override void Startup() => apply = setup?.Invoke();

        internal override void Render(int loop, float inLoop)
        {
            float e = EaseCurve.Evaluate(ease, duration > 0f ? inLoop / duration : 1f);
            apply?.Invoke(e);
        }
    }

    /// <summary>Tweens and callbacks placed on one timeline.</summary>
    public partial class Sequence : Tween
    {
        sealed partial class Item
        {
            public float pos;
            public Tween tween;
            public Action call;
            public bool fired;
        }

        readonly List<Item> items = new List<Item>();
        int lastLoop;

        internal Sequence()
        {
            ease = Ease.Linear;
            DOTween.Add(this);
        }

        public Sequence Append(Tween t) => Insert(duration, t);

        /// <summary>As in DOTween, a sequence that has started is locked: what is added then is refused.</summary>
        bool Locked()
        {
            if (elapsed <= 0f) return false;
            Debug.LogWarning("The Sequence has started and is now locked: nothing can be added to it");
            return true;
        }

        public Sequence Insert(float atPosition, Tween t)
        {
            if (Locked()) return this;
            t.nested = true;
            items.Add(new Item { pos = atPosition, tween = t });
            duration = Math.Max(duration, atPosition + t.FullDuration);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            if (Locked()) return this;
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(Action callback)
        {
            if (Locked()) return this;
            items.Add(new Item { pos = duration, call = callback });
            return this;
        }

        internal override void Render(int loop, float inLoop)
        {
            if (loop != lastLoop)
            {
                lastLoop = loop;
                RewindItems();
            }
            float time = duration > 0f && !float.IsPositiveInfinity(duration)
                ? EaseCurve.Evaluate(ease, inLoop / duration) * duration
                : inLoop;
            for (int i = 0; i < items.Count && active; i++)
            {
                Item item = items[i];
                if (time < item.pos) continue;
                if (item.tween != null) item.tween.Goto(time - item.pos);
                else if (!item.fired)
                {
                    item.fired = true;
                    item.call?.Invoke();
                }
            }
        }

        void RewindItems()
        {
            foreach (Item item in items)
            {
                item.fired = false;
                item.tween?.Rewind();
            }
        }

        internal override void Rewind()
        {
            base.Rewind();
            RewindItems();
        }

        internal override void Despawn()
        {
            if (!active) return;
            base.Despawn();
            foreach (Item item in items) item.tween?.Despawn();
        }
    }

    /// <summary>Waits while the tween is alive and not complete.</summary>
    public partial class TweenWaitForCompletion : CustomYieldInstruction
    {
        readonly Tween tween;

        internal TweenWaitForCompletion(Tween tween) => this.tween = tween;

        public override bool keepWaiting => tween.active && !tween.complete;
    }

    /// <summary>Control of a playing tween; safe on a null tween.</summary>
    public static partial class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete && !float.IsPositiveInfinity(t.FullDuration)) t.Goto(t.elapsed = t.FullDuration);
            t.Despawn();
        }

        public static bool IsActive(this Tween t) => t != null && t.active;

        /// <summary>The time played, its delay left out.</summary>
        public static float Elapsed(this Tween t) => Math.Min(Math.Max(0f, t.elapsed - t.delay), t.FullDuration - t.delay);

        /// <summary>The length of its loops, its delay left out.</summary>
        public static float Duration(this Tween t) => t.FullDuration - t.delay;


        public static CustomYieldInstruction WaitForCompletion(this Tween t) => new TweenWaitForCompletion(t);
    }

    /// <summary>Settings of a tween, chained.</summary>
    public static partial class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        /// <summary>Kills the tween when <paramref name="gameObject"/> is destroyed.</summary>
        public static T SetLink<T>(this T t, GameObject gameObject) where T : Tween { t.link = gameObject; return t; }

        /// <summary>True: the tween runs on unscaled time.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }


        public static T OnStart<T>(this T t, Action action) where T : Tween { t.onStart = action; return t; }

        public static T OnUpdate<T>(this T t, Action action) where T : Tween { t.onUpdate = action; return t; }

        public static T OnComplete<T>(this T t, Action action) where T : Tween { t.onComplete = action; return t; }

    }
}
