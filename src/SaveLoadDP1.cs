/*
 * Stores and restores one DP page's state through DataContainer: a circle's local position, its
 * slider value, a bottom text, two toggles and a custom background picture. Save packs the
 * position into 12 bytes and Load unpacks them from the same offsets, so the two methods must
 * change together. Clear resets the slider and position and sends them out through OnLoadedCircle
 * instead of moving the circle itself.
 */
using System;
using OneShot.UI;
using OneShot.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class SaveLoadDP1 : MonoBehaviour, ISaveLoadInterface
{
    [SerializeField]
    private Tab_DP1 tabDP1;

    [SerializeField]
    private Slider circleSlider;

    [SerializeField]
    private Transform circleTransform;

    [SerializeField]
    private MovableObjectScript circleMoveScripts;

    public static event Action<Vector3, float> OnLoadedCircle;
    private Vector3 posContainer;

    private void Awake()
    {
        // Same default position that Clear restores.
        posContainer = new Vector3(0, -70, 0);
    }

    public void Save()
    {
        // Layout is x at offset 0, y at 4 and z at 8, four bytes per float in the machine's byte
        // order; without circleTransform all 12 bytes stay zero and Load places the circle at the
        // origin.
        byte[] pos = new byte[12];

        if (circleTransform != null)
        {
            byte[] xBytes = BitConverter.GetBytes(circleTransform.localPosition.x);
            byte[] yBytes = BitConverter.GetBytes(circleTransform.localPosition.y);
            byte[] zBytes = BitConverter.GetBytes(circleTransform.localPosition.z);

            // Copie les bytes dans la grande liste
            Buffer.BlockCopy(xBytes, 0, pos, 0, 4);
            Buffer.BlockCopy(yBytes, 0, pos, 4, 4);
            Buffer.BlockCopy(zBytes, 0, pos, 8, 4);
        }

        DataContainer.SetDP1(pos, circleSlider.value, tabDP1.GetBottomText(),tabDP1.GetCircleToggleValue(), tabDP1.GetBgImageToggleValue());

        // The custom image is always saved; Load reads it back only when the background toggle was
        // false.
        byte[] imageBytes = tabDP1.GetCustomImageBytes();
        DataContainer.SetCustomImageDp1(imageBytes.Length, imageBytes);
    }


    public void Load()
    {
        var data = DataContainer.GetDP1();
        byte[] pos = data.Item1;
        posContainer = new Vector3(BitConverter.ToSingle(pos, 0), BitConverter.ToSingle(pos, 4), BitConverter.ToSingle(pos, 8));

        circleSlider.value = data.Item2;
        tabDP1.SetBottomText(data.Item3);
        tabDP1.SetCircleToggleValue(data.Item4);
        tabDP1.SetBgImageToggleValue(data.Item5);

        // The fifth value is the background image toggle; only when it is false is the custom
        // image decoded and handed to tabDP1.
        if (!data.Item5)
        {
            Texture2D image = new Texture2D(1, 1, TextureFormat.RGB24, false);
            image.LoadImage(DataContainer.GetCustomImageDp1());
            image.Apply();

            tabDP1.SetBgImageTexture(image);
        }
        circleTransform.localPosition = posContainer;
        circleMoveScripts.DisableObjectMovement();
    }

    public void Clear()
    {
        circleSlider.value = 40;
        posContainer = new Vector3(0, -70, 0);
        tabDP1.Clear();
        // The circle transform is not moved here; the reset position and slider value reach it
        // only through subscribers of this event.
        OnLoadedCircle?.Invoke(posContainer, circleSlider.value);
    }
}
