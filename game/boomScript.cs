/*
 * Drives an attack: shootEvent spawns a bullet that lives 1.5 seconds and starts a coroutine that,
 * after the same delay, plays the BOOM sound and checks the shield count stored in a file. With no
 * shields left the souls manager loses a soul and the BOOM and SPLASH sprites flash together for
 * 0.256 seconds; otherwise one shield is spent, saved back and shown on the shield button's label.
 * Scene objects are found by tag in Start, which must run before any shoot event.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class boomScript : MonoBehaviour {


	GameObject gameOverObj;
	public UIAtlas _Gatlas;
	int _SheildCounter;
	int readPoints;
	GameObject _sheild;
	GameObject wordsCube;
	GameObject effectPoint;
	public GameObject particalExp;
	public GameObject bullet;
	public Transform bulletPoint;
	GameObject mainCamera;
	GameObject soulsM;
	GameObject  BOOM;
	GameObject  SPLASH;

	public UIAtlas Batlas;
	public UIAtlas Satlas;

	IEnumerator GameOverEffect (){
		ShowGameOverEffect();
		yield return new WaitForSeconds (0.6f);
		HideGameOverEffect();

	}
	
	IEnumerator BOOOMEffect () {
		showBOOMEffect();
		yield return new WaitForSeconds (0.256f);
		HideBOOMEffect();
		
	}
	IEnumerator SPLASHEffect () {
		showSPLASHEffect();
		yield return new WaitForSeconds (0.256f);
		HideSPLASHEffect();
		
	}
	
	IEnumerator explodsion (){
		// Matches the bullet's 1.5 second lifetime, so the hit resolves as the bullet disappears.
		yield return new WaitForSeconds (1.5f);
		_SheildCounter = ReadFile("/sheildItemTxt.txt" );
		BOOM.audio.Play ();
		
		// Zero or negative counts both mean no shield; e.g. 2 becomes 1, written to the file and
		// shown as X1.
		if (_SheildCounter <= 0) {
			soulsM.GetComponent<soulsManager>().LostSouls();
			showEffect ();
		}
		
		else {
			_sheild.audio.Play();
			_SheildCounter = _SheildCounter - 1;		
			WriteFile ("/sheildItemTxt.txt",_SheildCounter.ToString ());
			_sheild.transform.Find("Label").GetComponent<UILabel> ().text = "X" + _SheildCounter;
			Debug.Log("heye hey sheil is here ...");
		}    

	}

	// Use this for initialization
	void Start () {

	
		
		soulsM = GameObject.FindGameObjectWithTag ("soulsManager");
		_sheild = GameObject.FindGameObjectWithTag ("sheildButton");
		effectPoint = GameObject.FindGameObjectWithTag ("effect point");
		BOOM = GameObject.FindGameObjectWithTag ("BOOOM");
		SPLASH = GameObject.FindGameObjectWithTag ("SPLASH");

		gameOverObj = GameObject.FindGameObjectWithTag ("GameOver");

		
	}
	
	public void shootEvent (){	
		GameObject boom = Instantiate(bullet.gameObject,
		                              bulletPoint.position, 
		                              bullet.transform.rotation) as GameObject;
		Destroy (boom,1.5f);
		StartCoroutine (explodsion())
			;
		
	}
	/// <summary>
	/// Spawns a bullet like shootEvent but neither schedules its removal nor starts the hit check.
	/// </summary>
	public void shootGasEvent (){	
		GameObject boom = Instantiate(bullet.gameObject,
		                              bulletPoint.position, 
		                              bullet.transform.rotation) as GameObject;
		
		
	}
	public int ReadFile(string filepathIncludingFileName )
	{
		StreamReader reader = new StreamReader(Application.persistentDataPath + filepathIncludingFileName) ;
		string line =string.Empty;
		do{
			line = reader.ReadLine();
			if (line != null){
				Debug.Log("line="+line);
				// readPoints keeps its previous value when the file has no lines; int.Parse throws
				// on non-numeric text.
				readPoints = int.Parse(line);    
			}
			
			
		}while (line != null);
		reader.Close();
		return readPoints;
		
	} 
	public void WriteFile(string filepathIncludingFileName,string text){
		// StreamWriter truncates the file, so the single written line replaces the old count.
		StreamWriter writer = new StreamWriter(Application.persistentDataPath + filepathIncludingFileName); 
		writer.WriteLine(text);   
		writer.Flush();
		writer.Close();
		
	}
	
	/// <summary>
	/// Both coroutines run side by side, so BOOM and SPLASH appear and clear together.
	/// </summary>
	public void showEffect (){
		StartCoroutine (BOOOMEffect ());
		StartCoroutine (SPLASHEffect ());
	}
	public void showBOOMEffect(){
		
		BOOM.GetComponent<UISlicedSprite>().atlas  = Batlas;

	}
	public void showSPLASHEffect(){
		
		SPLASH.GetComponent<UISlicedSprite>().atlas  = Satlas;

	}
	public void HideBOOMEffect(){
		
		BOOM.GetComponent<UISlicedSprite>().atlas = null;
		
	}
	public void HideSPLASHEffect(){
		
		SPLASH.GetComponent<UISlicedSprite>().atlas = null;
		
	}
	public void ShowGameOverEffect(){
		
		gameOverObj.GetComponent<UISlicedSprite>().atlas  = _Gatlas;
		
	}
	public void HideGameOverEffect(){
		
		gameOverObj.GetComponent<UISlicedSprite>().atlas = null;
		
	}

}
