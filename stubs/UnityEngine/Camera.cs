// Stand-in for the engine's Camera: orthographic projection to screen points; Render fills its
// target with the background colour, as the renderer is not rebuilt.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private Rect? customPixelRect;
        private float? customAspect;

        /// <summary>
        /// Defaults to true here; a new Unity camera is perspective.
        /// </summary>
        public bool orthographic { get; set; } = true;

        public float orthographicSize { get; set; } = 5f;

        public int targetDisplay { get; set; }

        public RenderTexture targetTexture { get; set; }

        public Color backgroundColor { get; set; } = Color.white;

        public Rect pixelRect
        {
            get => customPixelRect ?? (targetTexture != null ? new Rect(0f, 0f, targetTexture.width, targetTexture.height) : new Rect(0f, 0f, Screen.width, Screen.height));
            set => customPixelRect = value;
        }

        public float aspect
        {
            get => customAspect ?? pixelRect.width / pixelRect.height;
            set => customAspect = value;
        }

        /// <summary>
        /// Always projects orthographically, even when orthographic is false; Unity uses
        /// perspective in that case.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Rect r = pixelRect;
            float x = r.x + (local.x / (orthographicSize * aspect) + 1f) * 0.5f * r.width;
            float y = r.y + (local.y / orthographicSize + 1f) * 0.5f * r.height;
            return new Vector3(x, y, local.z);
        }

        public void Render()
        {
            if (targetTexture != null)
            {
                targetTexture.color = backgroundColor;
            }
        }
    }
}
