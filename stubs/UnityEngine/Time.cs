// Stand-in for Unity's Time: every frame moves the clock on by one fixed step.
namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Seconds of one frame, unscaled.</summary>
        public static float step = 1f / 30f;
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            deltaTime = step * timeScale;
            time += deltaTime;
            realtimeSinceStartup += step;
            frameCount++;
        }
    }
}
