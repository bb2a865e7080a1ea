// Stand-in for UnityEngine's Time (virtual: Engine.Frame() advances it by Engine.FrameTime; Unity is not here).
namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time, s_Unscaled;
        static int s_Frame;
        static float s_TimeScale = 1f;

        public static float time => (float)s_Time;
        public static float deltaTime { get; private set; } = 0.02f;
        public static float unscaledTime => (float)s_Unscaled;
        public static float unscaledDeltaTime { get; private set; } = 0.02f;
        public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = value < 0f ? 0f : value; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount => s_Frame;

        internal static void BeginFrame()
        {
            // deltaTime is always Engine.FrameTime times timeScale, where Unity measures the real
            // frame.
            deltaTime = Engine.FrameTime * s_TimeScale;
            unscaledDeltaTime = Engine.FrameTime;
        }

        internal static void EndFrame()
        {
            s_Time += Engine.FrameTime * s_TimeScale;
            s_Unscaled += Engine.FrameTime;
            s_Frame++;
        }

        internal static void Reset()
        {
            s_Time = s_Unscaled = 0;
            s_Frame = 0;
            s_TimeScale = 1f;
            deltaTime = unscaledDeltaTime = Engine.FrameTime;
        }
    }
}
