/*
 * Sets the texture and size of every listed logo image from LaodPhoto, calling it again for each
 * image.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tab_DP : MonoBehaviour
{
    [SerializeField]
    private RawImage[] logoImages;

    public void RefreshLogoImages()
    {
        foreach (RawImage logoImage in logoImages)
        {
            logoImage.texture = LaodPhoto.GetLogoTexture();
            logoImage.rectTransform.sizeDelta = LaodPhoto.GetLogoSize();
        }
    }
}
