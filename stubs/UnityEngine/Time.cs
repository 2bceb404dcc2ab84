// Stand-in for Unity, written for these scripts.
namespace UnityEngine
{
    public static class Time
    {
        internal const float FrameLength = 1f / 60;
        internal static double Now;
        internal static double UnscaledNow;
        internal static float FrameDelta;
        internal static bool InFixedStep;

        public static float time => (float)Now;
        public static float unscaledTime => (float)UnscaledNow;
        public static float deltaTime => InFixedStep ? fixedDeltaTime : FrameDelta;
        public static float unscaledDeltaTime => FrameLength;
        /// <summary>
        /// Fixed at 0.02 and read-only; Unity lets fixedDeltaTime be set.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        public static float timeScale { get; set; } = 1;

        internal static void Reset()
        {
            Now = 0;
            UnscaledNow = 0;
            FrameDelta = 0;
            InFixedStep = false;
            timeScale = 1;
        }
    }
}
