// Stand-in for the engine's TextureFormat: the formats the project names.
namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24,
        RGBA32,
        ARGB32
    }
}
