/*
 * Rotates the object continuously by rotationsPerSecond turns per axis, through the rigidbody in
 * FixedUpdate if one exists, otherwise through the transform in Update.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Spin")]
public class Spin : MonoBehaviour
{
	public Vector3 rotationsPerSecond = new Vector3(0f, 0.1f, 0f);

	Rigidbody mRb;
	Transform mTrans;

	void Start ()
	{
		mTrans = transform;
		mRb = rigidbody;
	}

	void Update ()
	{
		if (mRb == null) ApplyDelta(Time.deltaTime);
	}

	void FixedUpdate ()
	{
		if (mRb != null) ApplyDelta(Time.deltaTime);
	}

	public void ApplyDelta (float delta)
	{
		// Turns to degrees: 0.1 turns per second over 0.02 s gives 0.72 degrees.
		delta *= 360f;
		Quaternion rot = Quaternion.Euler(rotationsPerSecond * delta);
		
		if (mRb == null)
		{
			mTrans.rotation = mTrans.rotation * rot;
		}
		else
		{
			mRb.MoveRotation(mRb.rotation * rot);
		}
	}
}
