// Stand-in for the engine's Selectable: the base of interactive UI controls.
namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }
}
