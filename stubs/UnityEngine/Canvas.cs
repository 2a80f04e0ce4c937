// Stand-in for the engine's Canvas: the display and the camera a UI draws to.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public int targetDisplay { get; set; }

        public Camera worldCamera { get; set; }
    }
}
