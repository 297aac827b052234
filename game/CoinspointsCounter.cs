/*
 * Every frame, reads the points file under persistent storage and shows its last line in the child
 * Label.
 */
using UnityEngine;
using System.IO;

public class CoinspointsCounter : MonoBehaviour {
	
	string num;
	string filePath = "/pointTxt.txt";
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Find ("Label").GetComponent<UILabel>().text =  ReadFile(filePath); 
		
	}
	public string ReadFile(string filepathIncludingFileName )
	{
		StreamReader reader = new StreamReader(Application.persistentDataPath +  filepathIncludingFileName) ;
		string line =string.Empty;
		// Each line overwrites num, so the last line wins; an empty file returns the value kept
		// from the previous read.
		do{
			line = reader.ReadLine();
			if (line != null){
				num = line;   
				Debug.Log("line="+line);
			}
			
			
		}while (line != null);
		reader.Close();
		return num;
		
	} 
}
