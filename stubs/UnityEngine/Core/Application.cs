// Stand-in of the Unity engine: Application. persistentDataPath is GAME_DATA_DIR, else
// <current directory>/.player-data, created on first use; the host is a desktop player.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8,
        Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17,
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }

        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isPlaying => true;
        /// <summary>Frames a second the game asks for; -1, the platform's own.</summary>
        public static int targetFrameRate { get; set; } = -1;
        public static string version => "1.0";
        public static string productName => "Game";
        public static string identifier => "com.game.client";
        [Obsolete] public static string bundleIdentifier => identifier;

        public static string persistentDataPath
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Directory.GetCurrentDirectory(), ".player-data");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");

        /// <summary>Opening a browser is the device's business: logged only.</summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        /// <summary>As Unity: OnApplicationQuit reaches every behaviour; then the host ends its loop.</summary>
        public static void Quit()
        {
            foreach (var b in Object.FindObjectsOfType<MonoBehaviour>()) Messages.Send(b, "OnApplicationQuit", null);
            IsQuitRequested = true;
        }

        /// <summary>Set by Quit, for the host to end its loop.</summary>
        public static bool IsQuitRequested { get; internal set; }
    }
}
