// Stand-in for Unity's Time: game time moves only by the frames the host runs, 1/30 s each.
namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Unscaled length of one frame.</summary>
        public const float FrameLength = 1f / 30f;

        internal static double scaledTime;
        private static float scale = 1f;

        public static float time { get { return (float)scaledTime; } }
        public static float deltaTime { get { return FrameLength * scale; } }
        public static float unscaledDeltaTime { get { return FrameLength; } }
        public static int frameCount { get; internal set; }
        public static float timeScale
        {
            get { return scale; }
            set { scale = value < 0f ? 0f : value; }
        }

        /// <summary>Advances the clock by one frame.</summary>
        internal static void Advance()
        {
            frameCount++;
            scaledTime += (double)FrameLength * scale;
        }
    }
}
