/*
 * Removes its object timeTilDeath seconds after being called, or at once when the object leaves a
 * fixed area.
 */
using System;
using UnityEngine;

[Serializable]
public class Destroyer : MonoBehaviour
{
	public int timeTilDeath = 5;

	public GameObject soulsM;

	public virtual void Start()
	{
		soulsM = GameObject.FindGameObjectWithTag("soulsManager");
	}

	public virtual void Update()
	{
		Destroy(gameObject, timeTilDeath);
		// Bounds: below y -400, or x outside -400..400, means the object is destroyed immediately.
		if (transform.position.y < -400 || transform.position.x < -400 || transform.position.x > 400)
		{
			Destroy(gameObject);
		}
		if (gameObject.tag == "boom")
		{
			Debug.Log("explosion close ur ears ..... :0 ");
		}
	}
}
