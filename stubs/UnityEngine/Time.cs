// Stand-in for the engine's Time: a frame clock advanced by a fixed step each frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime => 0.02f;

        public static int frameCount { get; internal set; }
    }
}
