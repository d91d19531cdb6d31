// Stand-in for Unity's coroutines and yield instructions (UnityEngine): Coroutine, WaitForSeconds,
// WaitForSecondsRealtime, WaitUntil, WaitWhile, CustomYieldInstruction, AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class YieldInstruction { }

    /// <summary>Waits in scaled time (Time.time).</summary>
    public sealed partial class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    /// <summary>Resumes the coroutine once keepWaiting is false (checked every frame).</summary>
    public abstract partial class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public sealed partial class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> _predicate;
        public WaitUntil(Func<bool> predicate) { _predicate = predicate; }
        public override bool keepWaiting => !_predicate();
    }

    public sealed partial class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> _predicate;
        public WaitWhile(Func<bool> predicate) { _predicate = predicate; }
        public override bool keepWaiting => _predicate();
    }

    /// <summary>Waits in unscaled time (Time.realtimeSinceStartup).</summary>
    public partial class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float _time;
        float _until = -1f;
        public WaitForSecondsRealtime(float time) { _time = time; }
        public override bool keepWaiting
        {
            get
            {
                if (_until < 0f) _until = Time.realtimeSinceStartup + _time;
                bool wait = Time.realtimeSinceStartup < _until;
                if (!wait) _until = -1f;
                return wait;
            }
        }
    }

    public sealed partial class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _owner;
        internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        internal object _wait;
        internal int _frame;
        internal double _until;
        internal bool _done;
    }

    public partial class AsyncOperation : YieldInstruction
    {
        internal string _scene;
        internal int _frame;
        /// <summary>0.9 once loaded, 1 once activated.</summary>
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        internal void Complete() { progress = 1f; isDone = true; }
    }

    internal static partial class Coroutines
    {
        static readonly List<Coroutine> _all = new List<Coroutine>();

        internal static void Clear() => _all.Clear();

        static bool Live(MonoBehaviour m) => Object.Alive(m) && m._go.activeInHierarchy;

        /// <summary>Runs the routine to its first yield at once; refused on an inactive object, as in Unity.</summary>
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!Live(owner))
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{(Object.Alive(owner) ? owner.name : "null")}' is inactive!");
                return null;
            }
            var c = new Coroutine { _owner = owner };
            c._stack.Push(routine);
            _all.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            while (!c._done)
            {
                var top = c._stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c._done = true; return; }
                if (c._done) return;
                if (!more)
                {
                    c._stack.Pop();
                    if (c._stack.Count == 0) c._done = true;
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { c._stack.Push(nested); continue; }
                c._wait = y;
                c._frame = Time.frameCount;
                if (y is WaitForSeconds w) c._until = Time._time + w._seconds;
                return;
            }
        }

        static bool Ready(Coroutine c)
        {
            if (c._frame == Time.frameCount) return false;
            switch (c._wait)
            {
                case WaitForSeconds _: return Time._time >= c._until - 1e-6;
                case Coroutine other: return other._done;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }

        /// <summary>Resumes every coroutine whose wait is over (never one that yielded in this frame).</summary>
        internal static void Resume()
        {
            foreach (var c in _all.ToArray())
            {
                if (!c._done && !Live(c._owner)) c._done = true;
                if (!c._done && Ready(c)) Advance(c);
            }
            _all.RemoveAll(c => c._done);
        }

        /// <summary>Stops the coroutines of destroyed or inactive objects.</summary>
        internal static void Prune()
        {
            foreach (var c in _all) if (!Live(c._owner)) c._done = true;
            _all.RemoveAll(c => c._done);
        }

        internal static void Stop(MonoBehaviour owner, object routine)
        {
            foreach (var c in _all)
                if (ReferenceEquals(c._owner, owner) && (routine == null || ReferenceEquals(c, routine)))
                    c._done = true;
            _all.RemoveAll(c => c._done);
        }
    }
}
