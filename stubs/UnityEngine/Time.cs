// Stand-in for the Unity engine (UnityEngine): the clocks, advanced 1/60 s a frame by the host loop.
using System;

namespace UnityEngine
{
    public static class Time
    {
        internal const float FrameLength = 1f / 60f;
        internal static double frameTime, fixedT, unscaledT;
        internal static float dt, udt, scale = 1f, fdt = 0.02f;
        internal static int frames;
        internal static bool inFixed; // inside FixedUpdate / physics: deltaTime and time are the fixed ones, as in Unity

        public static float deltaTime => inFixed ? fdt : dt;
        public static float unscaledDeltaTime => inFixed ? fixedUnscaledDeltaTime : udt;
        public static float fixedDeltaTime { get => fdt; set => fdt = Math.Max(value, 0.0001f); }
        public static float fixedUnscaledDeltaTime => 0.02f;
        public static float time => (float)(inFixed ? fixedT : frameTime);
        public static float unscaledTime => (float)unscaledT;
        public static float realtimeSinceStartup => (float)unscaledT; // frames are the clock here
        public static float timeScale { get => scale; set => scale = Math.Max(0f, value); }
        public static int frameCount => frames;

        internal static void Advance()
        {
            frames++;
            udt = FrameLength;
            dt = udt * scale;
            frameTime += dt;
            unscaledT += udt;
        }

        internal static void Reset()
        {
            frameTime = fixedT = unscaledT = 0;
            dt = udt = 0f;
            scale = 1f;
            fdt = 0.02f;
            frames = 0;
            inFixed = false;
        }
    }
}
