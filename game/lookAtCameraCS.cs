using UnityEngine;

public class lookAtCameraCS : MonoBehaviour {

	// Use this for initialization
	private GameObject mainCamera;
	
	
	void Start () {
		
		
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		transform.LookAt(mainCamera.transform);
		
	}
}
