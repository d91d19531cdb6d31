// Stand-in for Unity's player loop (UnityEngine): the host steps frames by hand, feeds touches and resets the world.
using System;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class PlayerLoop
    {
        static Touch[] _fed = new Touch[0];

        /// <summary>A fresh world: no objects, scenes, coroutines, touches or tweens; time at 0; PlayerPrefs read from the folder.</summary>
        public static void Reset(string persistentDataPath)
        {
            World.Clear();
            Coroutines.Clear();
            SceneManager.Clear();
            _fed = Input._touches = new Touch[0];
            Time.Clear();
            Random.Restart();
            DG.Tweening.DOTween.KillAll();
            Directory.CreateDirectory(persistentDataPath);
            Application.persistentDataPath = persistentDataPath;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            PlayerPrefs.Load();
        }

        /// <summary>One frame: time, scene activations, Start, Update, coroutines, LateUpdate, tweens, then end-of-frame destroys and scene loads.</summary>
        public static void Step(float deltaTime = 1f / 60f)
        {
            Time.Advance(deltaTime);
            Input._touches = _fed;
            _fed = new Touch[0];
            World.InFrame = true;
            try
            {
                SceneManager.ActivatePending();
                var live = Behaviours();
                foreach (var m in live)
                    if (!m._started && m._onEnabled && !m._destroyed)
                    {
                        m._started = true;
                        if (World.Call(m, "Start") is System.Collections.IEnumerator routine && Object.Alive(m)) m.StartCoroutine(routine);
                    }
                Call(live, "Update");
                Coroutines.Resume();
                Call(Behaviours(), "LateUpdate");
                DG.Tweening.DOTween.ManualUpdate(Time.deltaTime, Time.unscaledDeltaTime);
            }
            finally
            {
                World.InFrame = false;
                World.DestroyPending();
                SceneManager.LoadPending();
                Input._touches = new Touch[0];
            }
        }

        static MonoBehaviour[] Behaviours() =>
            World.Objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g._components.OfType<MonoBehaviour>().Where(m => m._onEnabled)).ToArray();

        static void Call(MonoBehaviour[] live, string method)
        {
            foreach (var m in live)
                if (m._started && m._onEnabled && !m._destroyed) World.Call(m, method);
        }

        public static void Run(float seconds, float deltaTime = 1f / 60f)
        {
            for (int n = (int)Math.Ceiling(seconds / deltaTime - 1e-3); n > 0; n--) Step(deltaTime);
        }

        /// <summary>Steps frames until the condition holds (true) or maxSeconds of unscaled time pass (false).</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds = 60f)
        {
            for (float t = 0f; t < maxSeconds; t += 1f / 60f)
            {
                if (condition()) return true;
                Step();
            }
            return condition();
        }

        /// <summary>One frame with a Began touch at from, then one with an Ended touch at to.</summary>
        public static void Swipe(Vector2 from, Vector2 to)
        {
            _fed = new[] { new Touch { phase = TouchPhase.Began, position = from } };
            Step();
            _fed = new[] { new Touch { phase = TouchPhase.Ended, position = to } };
            Step();
        }
    }
}
