// Stand-in of the Unity engine: Time. Game time, advanced by EngineLoop one frame at a time, so it
// is the same on every run; realtimeSinceStartup is the unscaled game time.
using System;

namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time;
        internal static double s_UnscaledTime;
        static double s_LevelLoadTime;
        static float s_TimeScale = 1f;

        internal static void AdvanceFrame(float seconds)
        {
            s_Time += seconds * s_TimeScale;
            s_UnscaledTime += seconds;
        }

        internal static void ResetTime()
        {
            s_Time = s_UnscaledTime = s_LevelLoadTime = 0;
            s_TimeScale = 1f;
        }

        internal static void LevelLoaded() { s_LevelLoadTime = s_Time; }

        public static float time => (float)s_Time;
        public static float unscaledTime => (float)s_UnscaledTime;
        public static float realtimeSinceStartup => (float)s_UnscaledTime;
        public static double realtimeSinceStartupAsDouble => s_UnscaledTime;
        public static float timeSinceLevelLoad => (float)(s_Time - s_LevelLoadTime);
        public static float deltaTime => EngineLoop.FrameSeconds * s_TimeScale;
        public static float unscaledDeltaTime => EngineLoop.FrameSeconds;
        public static float smoothDeltaTime => deltaTime;
        public static float fixedTime => (float)s_Time;
        public static float fixedUnscaledTime => (float)s_UnscaledTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedUnscaledDeltaTime => fixedDeltaTime;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static int captureFramerate { get; set; }
        public static int frameCount => EngineLoop.CurrentFrame;

        public static float timeScale
        {
            get => s_TimeScale;
            set
            {
                if (value < 0f) throw new ArgumentException("Time.timeScale is out of range.");
                s_TimeScale = value;
            }
        }
    }
}
