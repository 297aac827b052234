/*
 * Quits the application when this object receives an OnClick message.
 */
using UnityEngine;

public class exitButton : MonoBehaviour {
	
	

	void OnClick () {
		Application.Quit();
	}



}
