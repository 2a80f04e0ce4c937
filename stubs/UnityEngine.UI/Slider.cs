// Stand-in for the engine's Slider: a clamped value raising onValueChanged when it changes.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        private float current;

        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

        /// <summary>
        /// Unlike Unity, changing min or max does not re-clamp value here.
        /// </summary>
        public float minValue { get; set; } = 0f;

        public float maxValue { get; set; } = 1f;

        public float value
        {
            get { return current; }
            set
            {
                float clamped = value < minValue ? minValue : (value > maxValue ? maxValue : value);
                if (clamped == current)
                {
                    return;
                }
                current = clamped;
                onValueChanged.Invoke(clamped);
            }
        }
    }
}
