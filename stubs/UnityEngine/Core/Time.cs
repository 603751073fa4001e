// Stand-in of the Unity engine: Time. Game time, advanced by EngineLoop one frame at a time, so it
// is the same on every run; realtimeSinceStartup is the unscaled game time.
using System;

namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time;
        internal static double s_UnscaledTime;
        static float s_TimeScale = 1f;

        internal static void AdvanceFrame(float seconds)
        {
            s_Time += seconds * s_TimeScale;
            s_UnscaledTime += seconds;
        }

        internal static void ResetTime()
        {
            s_Time = s_UnscaledTime = 0;
            s_TimeScale = 1f;
        }

        public static float time => (float)s_Time;
        public static float unscaledTime => (float)s_UnscaledTime;
        public static float realtimeSinceStartup => (float)s_UnscaledTime;
        public static float deltaTime => EngineLoop.FrameSeconds * s_TimeScale;
        public static float unscaledDeltaTime => EngineLoop.FrameSeconds;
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
