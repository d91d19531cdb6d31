// Stand-in for Unity's scene management (UnityEngine.SceneManagement): a scene is a name; loading one destroys the
// root objects not kept by DontDestroyOnLoad and raises sceneLoaded, where the host lays out the scene's objects.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0 }

    public partial struct Scene
    {
        public Scene(string name) { this.name = name; }
        public string name { get; }
    }

    public static partial class SceneManager
    {
        static string _active = "";
        static string _pending;
        static readonly List<AsyncOperation> _async = new List<AsyncOperation>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() => new Scene(_active);

        internal static void Clear() { _active = ""; _pending = null; _async.Clear(); sceneLoaded = null; }

        /// <summary>Loads at the end of the current frame, or at once when called outside a frame.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (World.InFrame) _pending = sceneName;
            else Load(sceneName);
        }

        /// <summary>Progress reaches 0.9 on the next frame; the scene is activated once allowSceneActivation is true.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation { _scene = sceneName, _frame = Time.frameCount };
            _async.Add(op);
            return op;
        }

        internal static void ActivatePending()
        {
            foreach (var op in _async.ToArray())
            {
                if (op._frame == Time.frameCount) continue;
                op.progress = 0.9f;
                if (!op.allowSceneActivation) continue;
                _async.Remove(op);
                Load(op._scene);
                op.Complete();
            }
        }

        internal static void LoadPending()
        {
            if (_pending is not { } name) return;
            _pending = null;
            Load(name);
        }

        static void Load(string name)
        {
            World.DestroyScene();
            _active = name;
            sceneLoaded?.Invoke(new Scene(name), LoadSceneMode.Single);
        }
    }
}
