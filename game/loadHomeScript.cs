/*
 * Clicking this object loads the scene named HomeScene, replacing the current scene.
 */
using UnityEngine;

public class loadHomeScript : MonoBehaviour {

	public loadHomeScript()
	{
		
	}

	

	void OnClick()
	{
		Application.LoadLevel("HomeScene");
	}
}
