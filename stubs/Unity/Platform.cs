// Stand-in for Unity's platform services (UnityEngine): Time, Input and Touch, Application, Screen, Debug
// (to the console) and Resources (blank placeholders). The host sets the device values.
using System;

namespace UnityEngine
{
    /// <summary>Advanced by PlayerLoop.Step.</summary>
    public static partial class Time
    {
        internal static double _time, _unscaled;
        public static float time => (float)_time;
        public static float realtimeSinceStartup => (float)_unscaled;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            _unscaled += dt;
            _time += deltaTime;
        }
        internal static void Clear() { _time = _unscaled = 0; deltaTime = unscaledDeltaTime = 0f; timeScale = 1f; frameCount = 0; }
    }

    public enum TouchPhase { Began = 0, Ended = 3 }

    public partial struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>The touches come from PlayerLoop.Swipe, for one frame.</summary>
    public static partial class Input
    {
        internal static Touch[] _touches = new Touch[0];
        public static Touch[] touches => (Touch[])_touches.Clone();
    }

    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum SystemLanguage { }

    /// <summary>Device values, set by the host (PlayerLoop.Reset gives the defaults).</summary>
    public static partial class Application
    {
        public static string persistentDataPath { get; set; } = "";
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public static partial class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static partial class Debug
    {
        public static bool isDebugBuild { get; set; }
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
    }

    /// <summary>No asset files here: Load gives a new blank placeholder of the asked type, named after the path
    /// (a GameObject or component one is an asset, out of the scene, like a prefab).</summary>
    public static partial class Resources
    {
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        internal static Object Load(string path, Type type)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var g = new GameObject(path) { _asset = true };
                return type == typeof(GameObject) ? g : g.AddComponent(type);
            }
            var o = typeof(ScriptableObject).IsAssignableFrom(type) ? ScriptableObject.CreateInstance(type) : (Object)Activator.CreateInstance(type, true);
            o.name = path;
            return o;
        }
    }
}
