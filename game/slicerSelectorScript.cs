using UnityEngine;

public class slicerSelectorScript : MonoBehaviour
{

	private string swordName;
	

	// Use this for initialization
	void Start ()
	{
	



	}
	
	// Update is called once per frame
	void Update () {
		
	}

   
}
