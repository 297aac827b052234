/*
 * Applies a sword hit to the player the same way the swing handler does. swordEvent and
 * rabbitSwordEvent run identical steps: they read the shield count from the shared file and flash
 * the game-over sprite for 0.19 seconds. They then either call LostSouls when no shield is left,
 * or spend one and write the lower count back. Start fills the tagged-object fields each event
 * uses, so events must come after it.
 */
using UnityEngine;
using System.Collections;

public class chibiSword : MonoBehaviour {

	int _SheildCounter ;
	int readPoints;
	GameObject mainCamera;
	GameObject soulsM;
	GameObject _sheild;
	GameObject effectPoint;
	GameObject gameOverObj;
	public UIAtlas _Gatlas;
	
	IEnumerator GameOverEffect(){
		ShowGameOverEffect ();
		yield return new WaitForSeconds(0.19f);
		HideGameOverEffect ();
	}

	// Use this for initialization
	void Start () 
	{
		soulsM = GameObject.FindGameObjectWithTag("soulsManager");
		_sheild = GameObject.FindGameObjectWithTag ("sheildButton");
		effectPoint = GameObject.FindGameObjectWithTag ("effect point");
		gameOverObj = GameObject.FindGameObjectWithTag("GameOver");
	}

	public void swordEvent()
	{


		Debug.Log("quack quak ................. :) :0 ");

		_SheildCounter = ReadFile ("/sheildItemTxt.txt");
		StartCoroutine (GameOverEffect ());
		// A stored count of zero or below both mean no shield, and this code never lowers the
		// stored count below zero.
		if (_SheildCounter <= 0) {
			soulsM.GetComponent<soulsManager>().LostSouls();
		} else {
			_SheildCounter--;
			WriteFile("/sheildItemTxt.txt", _SheildCounter.ToString ());
			_sheild.transform.Find("Label").GetComponent<UILabel>().text = "X"+_SheildCounter;
			Debug.Log("heye hey sheil is here ...");
		}
		
		
	}

	public void rabbitSwordEvent()
	{
		// Same steps as swordEvent without its log line; a change to one handler's rules should be
		// mirrored in the other.
		_SheildCounter = ReadFile ("/sheildItemTxt.txt");
		StartCoroutine (GameOverEffect ());
		if (_SheildCounter <= 0) {
			soulsM.GetComponent<soulsManager>().LostSouls();
		} else {
			_SheildCounter--;
			WriteFile("/sheildItemTxt.txt", _SheildCounter.ToString ());
			_sheild.transform.Find("Label").GetComponent<UILabel>().text = "X"+_SheildCounter;
			Debug.Log("heye hey sheil is here ...");
		}


	}
	

	//here we are reading installed data from any file
	public int ReadFile(string filepathIncludingFileName)
	{
		
		
		// Returns the last line's number; a missing file or a non-numeric line throws, and an
		// empty file returns readPoints unchanged.
		System.IO.StreamReader reader = new System.IO.StreamReader(Application.persistentDataPath + filepathIncludingFileName);
		
		string line = string.Empty;
		
		while ((line = reader.ReadLine()) != null)
		{

			
			Debug.Log("line="+line);

		readPoints = int.Parse (line);
			
		}
		
		reader.Close();
		
		return readPoints;
		
	}
	
	//used to write value to files ... it opens a file so if we use a non existing file path ... it will creat a new txt file ..
	public void WriteFile(string filepathIncludingFileName,string text)
	{
		System.IO.StreamWriter writer = new System.IO.StreamWriter(Application.persistentDataPath + filepathIncludingFileName);
		writer.WriteLine(text);
		writer.Flush();
		writer.Close();
	}

	public void  showEffect(){
	}

	public void ShowGameOverEffect(){
		gameOverObj.GetComponent<UISlicedSprite>( ).atlas = _Gatlas;
	}
	
	public void HideGameOverEffect(){
		gameOverObj.GetComponent<UISlicedSprite>( ).atlas = null;
	}
}
