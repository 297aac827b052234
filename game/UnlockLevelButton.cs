/*
 * Level-select button that buys or opens two levels through text files in persistent storage: a
 * points file holding the balance and one file per level holding opened or closed. Start relabels
 * to PLAY when either level file starts with opened. On click, the button named level1 costs 2500
 * and any other name is treated as level 2, costing 5500; a purchase writes the new balance, marks
 * the level opened and loads its scene, while too few points flashes the message sprite for 0.8
 * seconds.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class UnlockLevelButton : MonoBehaviour {


	string levelState;
	int playerBalance;
	GameObject Message;

	public UIAtlas Matlas;
	public int readPoints;
	string filePath = "/pointTxt.txt";
	string levelPath1 = "/level1Txt.txt";
	string levelPath2 = "/level2Txt.txt";

	/// <summary>
	/// Shows the message atlas, then clears it after 0.8 seconds of scaled time.
	/// </summary>
	IEnumerator MessageEffect (){
		showBOOMEffect();
		yield return new WaitForSeconds (0.8f);
		HideBOOMEffect();
		
	}
	// Use this for initialization
	void Start () {
		Message = GameObject.FindGameObjectWithTag ("Mbox");
		if (ReadFile (levelPath1).StartsWith( "opened") ) {
			transform.Find ("UILabel").GetComponent<UILabel>().text = "PLAY";
		}
		if (ReadFile (levelPath2).StartsWith( "opened") ) {
			transform.Find ("UILabel").GetComponent<UILabel>().text = "PLAY";
		}
	}
	
	void OnClick(){
		playerBalance = ReadPointsFile(filePath);
		if (gameObject.name == "level1") {
			if (ReadFile (levelPath1).StartsWith("closed")) {
				Debug.Log ("would you like to get the level1 ? for 2500");
				// Example: a balance of 3000 becomes 500, and both the balance and the level file
				// are written before the scene loads.
				if (playerBalance >= 2500) {
					playerBalance = playerBalance - 2500;
					
					WriteFile (filePath,playerBalance.ToString ());
					
					WriteFile (levelPath1,"opened");
					transform.Find ("UILabel").GetComponent<UILabel>().text = "PLAY";
					Application.LoadLevel("level02");

					
				}
				else {
					StartCoroutine (MessageEffect());
				}
				
				
				
			} else if (ReadFile (levelPath1).StartsWith("opened")) {
				Application.LoadLevel("level02");
				
			}
			
		} 
		else if (ReadFile (levelPath2).StartsWith("closed")) {
			Debug.Log ("would you like to get the level2 ? for 2000");
			if (playerBalance >= 5500) {
				playerBalance = playerBalance - 5500;
				
				WriteFile (filePath,playerBalance.ToString ());
				
				WriteFile (levelPath2,"opened");
				transform.Find ("UILabel").GetComponent<UILabel>().text = "PLAY";

				Application.LoadLevel("level03");
				

			}
			else {
				StartCoroutine (MessageEffect());
				Debug.Log ("you dnt have enough money for level2 , get COINS ??????");

			}
			
			
			
		} else if (ReadFile (levelPath2).StartsWith("opened")) {
			Application.LoadLevel("level03");
			
		}
		
	}
	
	public string ReadFile(string filepathIncludingFileName )
	{
		StreamReader reader = new StreamReader(Application.persistentDataPath +    filepathIncludingFileName);
		string line =string.Empty;
		do{
			line = reader.ReadLine();
			if (line != null){
				Debug.Log("line="+line);
				// levelState is a field, so an empty file returns the state left by any earlier
				// call, and closed only if no line was ever read.
				levelState = line;    
			}
			
			
			
		}while (line != null);
		reader.Close();
		if ( levelState== null){
			levelState ="closed";
		}
		return levelState;
		
	} 
	public void WriteFile(string filepathIncludingFileName,string text){
		StreamWriter writer = new StreamWriter(Application.persistentDataPath +   filepathIncludingFileName); 
		writer.WriteLine(text);   
		writer.Flush();
		writer.Close();
		
	}
	
	public int  ReadPointsFile(string filepathIncludingFileName )
	{
		StreamReader reader = new StreamReader(Application.persistentDataPath +   filepathIncludingFileName);
		string line =string.Empty;
		do{
			line = reader.ReadLine();
			if (line != null){
				Debug.Log("line="+line);
				// int.Parse throws on a non-numeric line; an empty file returns the previous
				// readPoints.
				readPoints = int.Parse(line);   
			}

		}while (line != null);
		reader.Close();
		return readPoints;
	} 
	public void showBOOMEffect(){

		Message.GetComponent<UISlicedSprite>().atlas  = Matlas;

	}
	public void HideBOOMEffect(){
		
		Message.GetComponent<UISlicedSprite>().atlas = null;
		
	}	
}
