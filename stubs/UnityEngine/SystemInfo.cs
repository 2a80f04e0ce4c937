// Stand-in for the engine's SystemInfo: the stand-in device has a gyroscope.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static bool supportsGyroscope => true;
    }
}
