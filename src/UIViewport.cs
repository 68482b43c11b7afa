using UnityEngine;

/// <summary>
/// Attaching this script to a camera will make it consistent across all UI resolution changes.
/// Using this script, you can have full-screen background images that position themselves behind
/// your UI. It's a really useful script to have for all UI layouts.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Source camera controls the viewport rectangle.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Optional top left anchor. If this is set, it will be used in place of the one on the source camera.
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Optional bottom right anchor. If this is set, it will be used in place of the one on the source camera.
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// Full size is in game coordinates, where background textures will show up unstretched.
	/// If, for example, you have a texture whose height will always match the screen height at full zoom,
	/// you want to set this value to 1. In all other cases a value of 2 is generally best.
	/// </summary>

	public float fullSize = 1f;

	Camera mCam;

	void Start()
	{
		mCam = camera;
		// Falls back to the main camera when none is assigned.
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Update the camera's position and viewport rectangle.
	/// </summary>
	void LateUpdate ()
	{
		// Without both anchors, the camera keeps its current rect and size.
		if (topLeft != null && bottomRight != null)
		{
			Vector3 sourcePos1 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 sourcePos2 = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Anchor screen pixels become 0..1 viewport fractions. On an 800x600 screen, anchors
			// at (100,500) and (500,200) give x 0.125, y 0.333, width 0.5 and height 0.5.
			Rect r = new Rect(sourcePos1.x / Screen.width, // float left
			                  sourcePos2.y / Screen.height, // float top
			                  (sourcePos2.x - sourcePos1.x) / Screen.width, // float width
			                  (sourcePos1.y - sourcePos2.y) / Screen.height); // float height

			// The size follows the rect's height fraction, so a half-height rect with fullSize 1
			// gives size 0.5.
			float size = fullSize * r.height;
			// Writes happen only when a value differs.
			if (r != mCam.rect) mCam.rect = r;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
