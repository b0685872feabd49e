using UnityEngine;

/// <summary>
/// Attaching this script to a camera will match its vertical range
/// to the height of the specific rectangle on the screen.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Source camera used to calculate the pixel dimensions.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Anchor specifying the top-left corner of the display area.
	/// This anchor's screen position alone will determine the dimensions of the viewport.
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Anchor specifying the bottom-right corner of the display area.
	/// This anchor's screen position alone will determine the dimensions of the viewport.
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// By default the rectangle's size is dependent on the screen. Here you can specify a different value.
	/// </summary>

	public float fullSize = 1f;

	/// <summary>
	/// Cached in Start; LateUpdate reads it without a null check, so Start must run first.
	/// </summary>
	Camera mCam;

	void Start ()
	{
		mCam = camera;
		// Falls back to the main camera, which LateUpdate then uses unguarded for the screen
		// projection.
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		// Without both anchors the camera keeps whatever rect and size it already has.
		if (topLeft != null && bottomRight != null)
		{
			Vector3 p0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 p1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Normalized viewport rect: x from the top-left anchor, y from the bottom-right one,
			// since screen y grows upward.
			Rect rect = new Rect(
				p0.x / Screen.width,
				p1.y / Screen.height,
				(p1.x - p0.x) / Screen.width,
				(p0.y - p1.y) / Screen.height);

			// Orthographic size tracks the rect's normalized height, e.g. a rect half the screen
			// tall with fullSize 1 gives 0.5.
			float height = fullSize * rect.height;

			// Only assigns on change, so an unchanged frame does not rewrite the camera.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != height) mCam.orthographicSize = height;
		}
	}
}
