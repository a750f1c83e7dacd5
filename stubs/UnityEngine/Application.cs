// Stand-in for Unity's Application: an Android player whose save folder is GAME_DATA_DIR.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        private static string dataDir;

        /// <summary>The setting GAME_DATA_DIR, else a folder under the user's local application data; created.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataDir == null)
                {
                    string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                    if (string.IsNullOrEmpty(dir))
                    {
                        dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TapRpg");
                    }
                    Directory.CreateDirectory(dir);
                    dataDir = dir;
                }
                return dataDir;
            }
        }

        public static string version { get { return "1.0"; } }
        public static string bundleIdentifier { get { return "com.taprpg.game"; } }
        /// <summary>
        /// Always Android here, whatever the machine; Unity reports the platform that is actually
        /// running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isPlaying { get { return true; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }

        /// <summary>Ends the run once the current command's frame is over (after OnApplicationQuit).</summary>
        public static void Quit() { Engine.quitRequested = true; }

        /// <summary>
        /// Only prints the address and opens nothing; Unity asks the operating system to open it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("Opening URL: " + url); }
    }
}
