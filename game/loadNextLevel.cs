/*
 * Loads the scene named "MainMenue Levels" when this object receives an OnClick message.
 */
using UnityEngine;

public class loadNextLevel : MonoBehaviour {

	void OnClick () {

		Application.LoadLevel("MainMenue Levels");
	}
}
