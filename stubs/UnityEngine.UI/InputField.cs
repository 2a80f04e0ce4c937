// Stand-in for the engine's InputField: a text raising onValueChanged when it changes.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        private string current = "";

        public UnityEvent<string> onValueChanged { get; } = new UnityEvent<string>();

        public string text
        {
            get { return current; }
            set
            {
                string next = value ?? "";
                if (next == current)
                {
                    return;
                }
                // Stored as given in this stub, while Unity's setter also trims to characterLimit
                // and validates.
                current = next;
                onValueChanged.Invoke(next);
            }
        }
    }
}
