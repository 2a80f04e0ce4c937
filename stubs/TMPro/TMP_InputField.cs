// Stand-in for the text package's TMP_InputField: the same text field as the engine's InputField.
namespace TMPro
{
    public class TMP_InputField : UnityEngine.UI.InputField
    {
    }
}
