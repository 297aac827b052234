/*
 * Freezes every object tagged chibi by stopping its animation, then after 4.3 seconds plays it
 * again; ceilFreez pairs the two, and each call searches the tag afresh.
 */
using UnityEngine;
using System.Collections;

public class ceilScript : MonoBehaviour {


	public ceilScript (){


	}
	
	/// <summary>
	/// breakCeil searches again, so objects tagged chibi after the freeze began are started too.
	/// </summary>
	IEnumerator ceilFreez (){
		magicalPotion ();
		yield return new WaitForSeconds (4.3f);
		breakCeil();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	


	}


	public void magicalPotion(){
			
				GameObject [] drones = GameObject.FindGameObjectsWithTag ("chibi");
		if (drones != null) {
						for (int i=0; i< drones.Length; i++) {

								if (drones [i].gameObject != null) {
										drones [i].animation.Stop ();
								}
						}
				}
		
	}
	public void breakCeil(){
		
		GameObject [] drones = GameObject.FindGameObjectsWithTag ("chibi") ;
		if (drones != null) {
						for (int i=0; i< drones.Length; i++) {

								if (drones [i].gameObject != null) {
										drones [i].animation.Play ();
								}
						}
				}
		
	}
}
