// Stand-in for the Unity engine's runtime services (UnityEngine): PlayerPrefs (in memory), Screen,
// Time, Input, Application and Debug. Level loads are handed to EngineHost, which runs them after
// the frame; Input and the platform are set by the host.
namespace UnityEngine {
    public enum ScreenOrientation { AutoRotation }

    public enum RuntimePlatform { WindowsPlayer, Android, IPhonePlayer }

    public class AsyncOperation {
    }

    public static class PlayerPrefs {
        public static bool HasKey(string key) { return EngineHost.prefs.ContainsKey(key); }
        public static int GetInt(string key) { return EngineHost.prefs.TryGetValue(key, out int value) ? value : 0; }
        public static void SetInt(string key, int value) { EngineHost.prefs[key] = value; }
    }

    public static class Screen {
        public static int width = 1024;
        public static int height = 768;
        public static ScreenOrientation orientation;
    }

    public static class Time {
        public static float timeScale = 1;
        /// <summary>The host's frame time times timeScale, fixed at the start of each frame.</summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Input {
        public static float horizontal;
        public static Vector3 acceleration;
        public static float GetAxis(string axisName) { return axisName == "Horizontal" ? horizontal : 0; }
    }

    public static class Application {
        public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
        public static string loadedLevelName { get; internal set; }
        public static string lastURL { get; internal set; }

        public static void LoadLevel(string name) { EngineHost.pendingLevel = name; }

        public static AsyncOperation LoadLevelAsync(string name) {
            EngineHost.pendingLevel = name;
            return new AsyncOperation();
        }

        public static void OpenURL(string url) { lastURL = url; }
    }

    public static class Debug {
        public static void Log(object message) { EngineHost.logged.Add(message.ToString()); }
    }
}
