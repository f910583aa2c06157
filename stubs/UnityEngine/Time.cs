// Stand-in for the Unity engine: Time (advanced by Player.RunFrame).
namespace UnityEngine
{
    public static class Time
    {
        internal static double now;   // scaled time since the start
        static double realNow;        // unscaled time since the start

        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup => (float)realNow;
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void Advance(float seconds)
        {
            realNow += seconds;
            deltaTime = seconds * timeScale;
            now += deltaTime;
        }

        internal static void Reset()
        {
            now = 0;
            realNow = 0;
            deltaTime = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
