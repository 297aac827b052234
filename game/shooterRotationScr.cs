/*
 * Works like ShooterScript, but each thrown copy keeps the rotation stored on its prefab instead
 * of taking this object's rotation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class shooterRotationScr : MonoBehaviour
{
	public List<int> randomNumbers = new List<int>();

	public Rigidbody[] chibiList;

	public Rigidbody Orange;

	public Vector2 throwDiff = Vector2.zero;

	public float fireRate = 3f;

	private float nextFire;

	public virtual void Start()
	{
		for (int i = 0; i < chibiList.Length; i++)
		{
			randomNumbers.Add(i);
		}
	}

	public virtual void Update()
	{
		if (Time.time > nextFire)
		{
			int number = PickNumber();
			// The x offset lies in -throwDiff.x..throwDiff.x and the upward speed in
			// throwDiff.y..2×throwDiff.y. For example, throwDiff (5,10) gives speeds from 10 to
			// 20.
			Vector2 throwVector = new Vector2(UnityEngine.Random.Range(-throwDiff.x, throwDiff.x), UnityEngine.Random.Range(throwDiff.y, throwDiff.y * 2f));
			nextFire = Time.time + fireRate + UnityEngine.Random.Range(-3, 3);
			Rigidbody rigidbody = Instantiate(chibiList[number], new Vector3(transform.position.x + throwVector.x, transform.position.y, transform.position.z), chibiList[number].transform.rotation) as Rigidbody;
			rigidbody.velocity = new Vector3(-throwVector.x, throwVector.y, 0f);
		}
	}

	/// <summary>
	/// Returns a random entry of randomNumbers, or -1 when the list is empty.
	/// </summary>
	public virtual int PickNumber()
	{
		if (randomNumbers.Count <= 0)
		{
			return -1;
		}
		int index = UnityEngine.Random.Range(0, randomNumbers.Count);
		return randomNumbers[index];
	}
}
