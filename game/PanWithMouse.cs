/*
 * Tilts the object away from its starting local rotation as the cursor moves off screen center,
 * easing toward the new tilt with the delta from UpdateRealTimeDelta.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Pan With Mouse")]
public class PanWithMouse : IgnoreTimeScale
{
	public Vector2 degrees = new Vector2(5f, 3f);
	public float range = 1f;

	Transform mTrans;
	Quaternion mStart;
	Vector2 mRot = Vector2.zero;

	void Start ()
	{
		mTrans = transform;
		mStart = mTrans.localRotation;
	}

	void Update ()
	{
		float delta = UpdateRealTimeDelta();

		Vector3 mousePos = Input.mousePosition;
		float halfWidth = Screen.width * 0.5f;
		float halfHeight = Screen.height * 0.5f;
		if (range < 0.1f) range = 0.1f;

		// Cursor offset from center, scaled to -1..1; a range below 1 saturates sooner, e.g. range
		// 0.5 reaches 1 halfway to the edge.
		float mx = Mathf.Clamp((mousePos.x - halfWidth)  / halfWidth / range, -1f, 1f);
		float my = Mathf.Clamp((mousePos.y - halfHeight) / halfHeight / range, -1f, 1f);
		mRot = Vector2.Lerp(mRot, new Vector2(mx, my), delta * 5f);

		mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * degrees.y, mRot.x * degrees.x, 0f);
	}
}
