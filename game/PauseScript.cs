/*
 * Toggles pause when an object whose name starts with P is clicked: it spawns or destroys a mini
 * menu, swaps the background atlas and sets timeScale to 0 or 1.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {



	public UIAtlas Ratlas;
	public UIAtlas Patlas;
	public Transform miniMenuPoint;
	public GameObject miniMenuObject;
	GameObject menu;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick(){
		if (gameObject.name.StartsWith ("P")) {
			// Any timeScale other than exactly 1 counts as paused, so the click resumes.
			if(Time.timeScale == 1){

				createMenu();
				transform.Find("Background").gameObject.GetComponent<UISlicedSprite>().atlas = Ratlas;
				Time.timeScale = 0f;
			}
			
			else {
				removeMenu();
				transform.Find("Background").gameObject.GetComponent<UISlicedSprite>().atlas = Patlas;
				Time.timeScale = 1f;
			}
		

		}
		
	}
	public void createMenu(){
		menu = Instantiate(miniMenuObject.gameObject,
		                   miniMenuPoint.position, 
		                   miniMenuObject.transform.rotation) as GameObject;
		
	}
	public void removeMenu(){
		Destroy (menu);
		
	}
	

}
