// Stand-in for the engine's FilterMode: stored only, no sampling is done.
namespace UnityEngine
{
    public enum FilterMode
    {
        Point,
        Bilinear,
        Trilinear
    }
}
