// Stand-in for Unity's Application: a player on this machine, with a data folder the player or a
// test sets.
namespace UnityEngine
{
    public static class Application
    {
        public static bool isEditor = false;
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-data");
        public static string dataPath = System.AppContext.BaseDirectory;

        public static bool isPlaying
        {
            get { return true; }
        }

        public static void Quit()
        {
            Loop.quitRequested = true;
        }
    }
}
