/*
 * Unpauses from a menu button: sets the time scale back to 1, destroys the object tagged "pMenu",
 * and restores the Patlas atlas on the background of the object tagged "pause".
 */
using UnityEngine;

public class resumeScript : MonoBehaviour {


	GameObject pauseMenu;
	GameObject pauseButton;
	public UIAtlas Patlas;

	void OnClick () {
	
		Time.timeScale = 1;
		Destroy (GameObject.FindGameObjectWithTag ("pMenu").gameObject);
		GameObject.FindGameObjectWithTag("pause").transform.Find ("Background").gameObject.GetComponent<UISlicedSprite>().atlas = Patlas;
	}
}
