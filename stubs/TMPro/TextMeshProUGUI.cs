// Stand-in for the text package's TextMeshProUGUI.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
