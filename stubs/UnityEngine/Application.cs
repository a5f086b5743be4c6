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

        /// <summary>A scene is the prefab Resources/Scenes/name.json; loading it adds its objects, and those already there stay.</summary>
        public static void LoadLevel(string name)
        {
            Object.Instantiate(Resources.Load<GameObject>("Scenes/" + name)).name = name;
        }

        public static void Quit()
        {
            Loop.quitRequested = true;
        }
    }
}
