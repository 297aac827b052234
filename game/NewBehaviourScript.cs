/*
 * Looks up the objects tagged cat, rabbit, lightning, fire and spark once at start and keeps them
 * in fields; checkItem does nothing with them.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {
	GameObject catCheck;
	GameObject rabbitCheck;
	GameObject lightningCheck;
	GameObject fireCheck;
	GameObject sparkCheck;

	// Use this for initialization
	void Start () 
	{
		catCheck = GameObject.FindGameObjectWithTag("cat");
		rabbitCheck = GameObject.FindGameObjectWithTag("rabbit");
		lightningCheck = GameObject.FindGameObjectWithTag("lightning");
		fireCheck = GameObject.FindGameObjectWithTag("fire");
		sparkCheck = GameObject.FindGameObjectWithTag("spark");
	}
	
	public void checkItem()
	{
	}
}
