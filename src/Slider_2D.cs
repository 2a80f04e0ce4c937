/*
 * Wraps one UI slider, giving its value and maximum and turning user interaction with it on or
 * off.
 */
using UnityEngine;
using UnityEngine.UI;

public class Slider_2D : MonoBehaviour
{
    [SerializeField]
    private Slider slider;

    public float Value => slider.value;

    public float GetMaxDegree()
    {
        return slider.maxValue;
    }

    public void MarkObjectAsActivated(bool activated)
    {
        slider.interactable = activated;
    }
}
