using UnityEngine;

namespace OneShot.UI
{
    /// <summary>
    /// Captures the page area, at its normal scale, through its camera as JPG bytes.
    /// </summary>
    public class UICapture : MonoBehaviour
    {
        [SerializeField]
        private Camera captureCamera;

        [SerializeField]
        private RectTransform captureArea;

        private Vector3 normalScale;
        private bool prepared;
        private Rect pixelRect;

        public void PrepareRectVariables()
        {
            if (!prepared)
            {
                normalScale = captureArea.localScale;
                prepared = true;
            }
            captureArea.localScale = Vector3.one;
            Vector3[] corners = new Vector3[4];
            captureArea.GetWorldCorners(corners);
            Vector3 min = captureCamera.WorldToScreenPoint(corners[0]);
            Vector3 max = captureCamera.WorldToScreenPoint(corners[2]);
            pixelRect = new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
        }

        public byte[] CaptureScreenshot()
        {
            RenderTexture renderTexture = new RenderTexture(Screen.width, Screen.height, 24);
            captureCamera.targetTexture = renderTexture;
            captureCamera.Render();
            RenderTexture.active = renderTexture;
            Texture2D texture = new Texture2D((int)pixelRect.width, (int)pixelRect.height, TextureFormat.RGB24, false);
            texture.ReadPixels(pixelRect, 0, 0);
            texture.Apply();
            RenderTexture.active = null;
            captureCamera.targetTexture = null;
            Destroy(renderTexture);
            byte[] bytes = texture.EncodeToJPG();
            Destroy(texture);
            return bytes;
        }

        public void ReturnNormalScale()
        {
            captureArea.localScale = normalScale;
            prepared = false;
        }
    }
}
