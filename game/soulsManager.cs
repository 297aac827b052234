/*
 * Counts the player's souls, starting at 3, and shows them by swapping materials on the solusMesh
 * entries.
 */
using System;
using UnityEngine;

[Serializable]
public class soulsManager : MonoBehaviour
{
	public int soulsCounter = 3;

	public GameObject[] solusMesh;

	public Material soulX;

	public Material soulY;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual int getSouls()
	{
		return soulsCounter;
	}

	public virtual void setSouls(int num)
	{
		soulsCounter = num;
	}

	public virtual void LostSouls()
	{
		// Losing a soul marks the mesh at the new count with soulX. For example, 3 becomes 2, so
		// solusMesh[2] changes.
		soulsCounter--;
		if (soulsCounter < 0)
		{
			Debug.Log("..... Game Over .....");
		}
		if (soulsCounter >= 0)
		{
			solusMesh[soulsCounter].renderer.material = soulX;
		}
	}

	public virtual void winSouls()
	{
		// Gaining a soul restores solusMesh[count-1] with soulY, but only while the count stays
		// within the array.
		soulsCounter++;
		if (soulsCounter < 3)
		{
			Debug.Log("..... win soul .....");
		}
		if (soulsCounter > 0 && soulsCounter <= solusMesh.Length)
		{
			solusMesh[soulsCounter - 1].renderer.material = soulY;
		}
	}
}
