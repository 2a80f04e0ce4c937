using UnityEngine;


// This component does the actual UI mask clipping of the LineRenderer associated with it.
[RequireComponent(typeof(LineRenderer))]
public class LineRendererUIMaskClipper : MonoBehaviour
{
    /// <summary>
    /// While this is null, no bounds are sent and the shader keeps its last values.
    /// </summary>
    [SerializeField]
    public RectTransform uiMaskRectTransform;

    LineRenderer lineRenderer;
    MaterialPropertyBlock propertyBlock;
    Canvas parentCanvas;
    int maskBoundsShaderID;
    Camera uiCamera;

    void Awake()
    {
        lineRenderer = GetComponent<LineRenderer>();
        propertyBlock = new MaterialPropertyBlock();
        // The ID is looked up once. The line's shader must declare _MaskBounds for clipping to
        // take effect.
        maskBoundsShaderID = Shader.PropertyToID("_MaskBounds");

        parentCanvas = GetComponentInParent<Canvas>();

        if (parentCanvas == null)
        {
            Debug.LogError("LineRendererUIMaskClipper requires a parent Canvas.", this);
            enabled = false; // Disable the component if there's no Canvas
            return;
        }

        // The camera is read only once. One assigned to the canvas later is not picked up, and
        // while it is null no bounds are sent.
        uiCamera = parentCanvas.worldCamera;
    }


    /// <summary>
    /// Runs after Update so the bounds reflect movement made earlier this frame.
    /// </summary>
    void LateUpdate()
    {
        // Check if the UI element is valid and the UI camera is set
        if (uiMaskRectTransform != null && uiCamera != null)
        {
            // Get the world corners of the RectTransform
            Vector3[] worldCorners = new Vector3[4];
            uiMaskRectTransform.GetWorldCorners(worldCorners);

            // Convert world corners to screen points
            Vector3[] screenCorners = new Vector3[4];
            for (int i = 0; i < worldCorners.Length; i++)
            {
                // Use the screen-space camera associated with the canvas
                screenCorners[i] = uiCamera.WorldToScreenPoint(worldCorners[i]);
            }

            // Calculate screen-space bounds (min and max)
            float minX = screenCorners[0].x;
            // Taking the min and max over all four corners keeps the box correct even for a
            // rotated panel. Corners (100,50), (100,250), (400,250), (400,50) give (100, 50, 400,
            // 250).
            float minY = screenCorners[0].y;
            float maxX = screenCorners[0].x;
            float maxY = screenCorners[0].y;

            for (int i = 1; i < screenCorners.Length; i++)
            {
                minX = Mathf.Min(minX, screenCorners[i].x);
                minY = Mathf.Min(minY, screenCorners[i].y);
                maxX = Mathf.Max(maxX, screenCorners[i].x);
                maxY = Mathf.Max(maxY, screenCorners[i].y);
            }

            // Pass screen-space bounds to the shader:
            // x: minX (screen left)
            // y: minY (screen bottom)
            // z: maxX (screen right)
            // w: maxY (screen top)
            Vector4 screenMaskBounds = new Vector4(minX, minY, maxX, maxY);
            SetShaderMaskBounds(screenMaskBounds);
        }
    }


    void SetShaderMaskBounds(Vector4 bounds)
    {
        // Reading the block first keeps other per-renderer values already set; only _MaskBounds is
        // replaced.
        lineRenderer.GetPropertyBlock(propertyBlock); // Get existing properties (optional, but good practice)
        propertyBlock.SetVector(maskBoundsShaderID, bounds);
        lineRenderer.SetPropertyBlock(propertyBlock);
    }
}
