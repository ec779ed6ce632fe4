// Stand-in of the Unity engine: Application (scene loading through Runtime, OpenURL, Quit), Screen and WWW.
using System.IO;
namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static bool isEditor { get { return false; } }
        public static string streamingAssetsPath { get { return Runtime.SrcPath + "/StreamingAssets"; } }
        // The load happens at the end of the current frame.
        public static void LoadLevel(int index) { Runtime.RequestLoad(index, null); }
        public static AsyncOperation LoadLevelAsync(int index)
        {
            var op = new AsyncOperation();
            Runtime.RequestLoad(index, op);
            return op;
        }
        public static void OpenURL(string url) { Runtime.Log.WriteLine("OpenURL " + url); }
        public static void Quit()
        {
            Runtime.Log.WriteLine("Quit");
            Runtime.Quit();
        }
    }

    public enum ScreenOrientation { Portrait = 1 }

    public static class Screen
    {
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
    }

    // Reads a file:// address at once; no network.
    public sealed class WWW
    {
        public WWW(string url)
        {
            text = File.ReadAllText(url.StartsWith("file://") ? url.Substring(7) : url);
        }
        public bool isDone { get { return true; } }
        public string text { get; private set; }
    }
}
