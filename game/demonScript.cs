/*
 * When fogEvent is called, spawns the bullet prefab at the object tagged effect point and destroys
 * it after wait seconds.
 */
using UnityEngine;
using System.Collections;

public class demonScript : MonoBehaviour {

	public float wait;
	public GameObject bullet;
	public Transform bulletPoint;
	
	
	private GameObject boom;
	void Start () {
		
		// Replaces any bulletPoint set in the Inspector.
		bulletPoint = GameObject.FindGameObjectWithTag("effect point").transform;
	}
	
	IEnumerator fog()
	{ 
		shoot();
		
		yield return new WaitForSeconds(wait);
		disapear();
	}
	
	
	
	public void shoot()
	{
		boom = Instantiate(bullet.gameObject, bulletPoint.position, Quaternion.identity) as GameObject;
	}
	
	public void disapear()
	{
		Destroy(boom.gameObject);
	}

	public void fogEvent()
	{
		StartCoroutine(fog());
	}


}
