// Stand-in for the engine's ScreenOrientation.
namespace UnityEngine
{
    public enum ScreenOrientation
    {
        Portrait,
        PortraitUpsideDown,
        LandscapeLeft,
        LandscapeRight
    }
}
