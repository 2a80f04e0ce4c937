// Stand-in for the engine's Input: the host sets the keys and the primary button for a frame.
namespace UnityEngine
{
    public static class Input
    {
        public static Gyroscope gyro { get; } = new Gyroscope();

        public static bool anyKeyDown { get; set; }

        public static bool primaryButtonHeld { get; set; }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && primaryButtonHeld;
        }
    }
}
