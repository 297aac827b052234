/*
 * Each LateUpdate, turns this object toward target, easing the rotation by speed times frame time.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Look At Target")]
public class LookAtTarget : MonoBehaviour
{
	public int level = 0;
	public Transform target;
	public float speed = 8f;

	Transform mTrans;

	void Start ()
	{
		mTrans = transform;
	}

	void LateUpdate ()
	{
		if (target != null)
		{
			Vector3 forward = target.position - mTrans.position;
			float mag = forward.magnitude;

			// Below this distance the look direction is undefined, so the rotation is left as is.
			if (mag > 0.001f)
			{
				Quaternion targetRot = Quaternion.LookRotation(forward);
				mTrans.rotation = Quaternion.Slerp(mTrans.rotation, targetRot, Mathf.Clamp01(speed * Time.deltaTime));
			}
		}
	}
}
