// Stand-in for the engine's Display: one active display.
namespace UnityEngine
{
    public class Display
    {
        public static Display[] displays { get; } = { new Display() };

        public bool active => true;
    }
}
