/*
 * Dims the attached Light by 0.5 intensity per second, framerate-independent.
 */
using System;
using UnityEngine;

[Serializable]
public class fadeLight : MonoBehaviour
{
	public virtual void Update()
	{
		GetComponent<Light>().intensity = GetComponent<Light>().intensity - 0.5f * Time.deltaTime;
	}
}
