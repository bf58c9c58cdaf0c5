using UnityEngine;

/// <summary>
/// Attaching this script to a camera will make it sized and positioned to match the specified target (2D Camera attached to a UIRoot).
/// </summary>

[RequireComponent(typeof(Camera)), ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1f;

    private Camera mCam;

    void Start ()
    {
        mCam = GetComponent<Camera>();
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    /// <summary>
    /// Update the camera's position and size.
    /// </summary>

    void LateUpdate ()
    {
        if (topLeft != null && bottomRight != null)
        {
            Vector3 v0 = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 v1 = sourceCamera.WorldToScreenPoint(bottomRight.position);
            // Normalized viewport rect from the two anchors' screen points; y starts at
            // bottomRight because screen y grows upward. E.g. 1000x500 screen, v0 (100,400), v1
            // (300,200) gives (0.1, 0.4, 0.2, 0.4).
            Rect r = new Rect(v0.x / Screen.width, v1.y / Screen.height, (v1.x - v0.x) / Screen.width, (v0.y - v1.y) / Screen.height);

            // Scale ortho size by the height fraction so world units per pixel stay as at
            // fullSize.
            float adjustedSize = fullSize * r.height;

            if (r != mCam.rect) mCam.rect = r;
            if (mCam.orthographicSize != adjustedSize) mCam.orthographicSize = adjustedSize;
        }
    }
}
