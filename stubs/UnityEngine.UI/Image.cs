// Stand-in for the engine's Image.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
    }
}
