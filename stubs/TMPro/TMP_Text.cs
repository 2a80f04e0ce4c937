// Stand-in for the text package's TMP_Text: a string and its alignment.
namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.MaskableGraphic
    {
        public string text { get; set; }

        public TextAlignmentOptions alignment { get; set; }
    }
}
