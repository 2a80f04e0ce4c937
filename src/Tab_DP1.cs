/*
 * Gives other code get and set access to the page's input controls, plus a Clear that resets them.
 * From Awake until OnDestroy it also follows SaveLoadDP1.OnLoadedCircle to move the circle.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The DP1 page: its bottom text, the circle and background toggles, its custom background and the circle.
/// </summary>
public class Tab_DP1 : MonoBehaviour
{
    [SerializeField]
    private TMP_InputField bottomText;

    [SerializeField]
    private Toggle circleToggle;

    [SerializeField]
    private Toggle bgImageToggle;

    [SerializeField]
    private RawImage customBgImage;

    [SerializeField]
    private Transform circle;

    private void Awake()
    {
        // The event is static, so without the matching removal in OnDestroy it would go on calling
        // this component after it is destroyed.
        SaveLoadDP1.OnLoadedCircle += PlaceCircle;
    }

    private void OnDestroy()
    {
        SaveLoadDP1.OnLoadedCircle -= PlaceCircle;
    }

    private void PlaceCircle(Vector3 position, float size)
    {
        circle.localPosition = position;
    }

    public string GetBottomText()
    {
        return bottomText.text;
    }

    public void SetBottomText(string text)
    {
        bottomText.text = text;
    }

    public bool GetCircleToggleValue()
    {
        return circleToggle.isOn;
    }

    public void SetCircleToggleValue(bool value)
    {
        circleToggle.isOn = value;
    }

    public bool GetBgImageToggleValue()
    {
        return bgImageToggle.isOn;
    }

    public void SetBgImageToggleValue(bool value)
    {
        bgImageToggle.isOn = value;
    }

    public byte[] GetCustomImageBytes()
    {
        // Only a Texture2D can be encoded here; null or any other texture type (a RenderTexture,
        // for example) gives an empty array rather than null.
        return customBgImage.texture is Texture2D texture ? texture.EncodeToPNG() : new byte[0];
    }

    public void SetBgImageTexture(Texture2D texture)
    {
        customBgImage.texture = texture;
    }

    /// <summary>
    /// Setting isOn notifies the toggles' onValueChanged listeners only when the value actually
    /// changes.
    /// </summary>
    public void Clear()
    {
        bottomText.text = "";
        circleToggle.isOn = true;
        bgImageToggle.isOn = true;
        customBgImage.texture = null;
    }
}
