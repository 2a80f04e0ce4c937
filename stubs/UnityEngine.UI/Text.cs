// Stand-in for the engine's Text: holds a string.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public string text { get; set; }
    }
}
