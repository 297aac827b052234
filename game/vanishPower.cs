/*
 * vanishAll destroys every object tagged chibi in the scene; Start and Update do nothing.
 */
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
		// Tag lookup returns only active objects, so inactive chibis are left alone.
		GameObject[] chibis = GameObject.FindGameObjectsWithTag("chibi");
		if (chibis != null)
		{
			for (int i = 0; i < chibis.Length; i++)
			{
				if (chibis[i].gameObject != null)
				{
					Destroy(chibis[i].gameObject);
				}
			}
		}
	}
}
