using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class vanishPower : MonoBehaviour
{
	public List<Transform> chibiListTransform = new List<Transform>();

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void vanishAll()
	{
		GameObject[] array = GameObject.FindGameObjectsWithTag("chibi");
		if (array != null)
		{
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i].gameObject != null)
				{
					Destroy(array[i].gameObject);
				}
			}
		}
	}
}
