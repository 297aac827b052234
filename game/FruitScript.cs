using UnityEngine;

public class FruitScript : MonoBehaviour {

	public Vector2 XYdiff;

	// Knocks the chibi away along the slicer's movement, then removes it.
	public void explode () {
		rigidbody.velocity = new Vector3 (XYdiff.x, XYdiff.y, 0f);
		Destroy (gameObject, 1f);
	}
}
