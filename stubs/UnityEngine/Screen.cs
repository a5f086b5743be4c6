// Stand-in for Unity's Screen: the player's window, a fixed size.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
    }
}
