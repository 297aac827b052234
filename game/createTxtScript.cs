/*
 * Prepares at startup every save file the other scripts read. Start first creates each file
 * without touching existing content, then rewrites each with the value read back from it. This
 * leaves one line per file and gives empty files a default: a number for counters and the balance,
 * spark for the chosen slicer, no for slicer states and closed for levels. The create step must
 * come before each read, because StreamReader throws on a missing file.
 */
using UnityEngine;

public class createTxtScript : MonoBehaviour {

	int readPoints;
	string slicerName;
	string slicerState;
	string levelState;

	// Use this for initialization
	void Start () 
	{

		createFile("/sheildItemTxt.txt");
		createFile("/vanishItemTxt.txt");
		createFile("/ceilItemTxt.txt");
		createFile("/potionItemTxt.txt");
		createFile("/boomItemTxt.txt");
		createFile("/slicerTxt.txt");
		createFile("/rainbowSlicerTxt.txt");
		createFile("/fireSlicerTxt.txt");
		createFile("/catSlicerTxt.txt");
		createFile("/lightningSlicerTxt.txt");
		
		// An empty counter file gets readPoints as it stands, which is 0 only until an earlier
		// file in this sequence had a line; the same carry-over applies to slicerState and
		// levelState below.
		WriteFile("/sheildItemTxt.txt",ReadFile("/sheildItemTxt.txt").ToString());
		WriteFile("/vanishItemTxt.txt",ReadFile("/vanishItemTxt.txt").ToString());
		WriteFile("/ceilItemTxt.txt",ReadFile("/ceilItemTxt.txt").ToString());
		WriteFile("/potionItemTxt.txt",ReadFile("/potionItemTxt.txt").ToString());
		WriteFile("/boomItemTxt.txt",ReadFile("/boomItemTxt.txt").ToString());
		WriteFile("/slicerTxt.txt",ReadSFile("/slicerTxt.txt").ToString());

		WriteFile("/rainbowSlicerTxt.txt",ReadSlicerFile("/rainbowSlicerTxt.txt").ToString());
		WriteFile("/fireSlicerTxt.txt",ReadSlicerFile("/fireSlicerTxt.txt").ToString());
		WriteFile("/catSlicerTxt.txt",ReadSlicerFile("/catSlicerTxt.txt").ToString());
		WriteFile("/lightningSlicerTxt.txt",ReadSlicerFile("/lightningSlicerTxt.txt").ToString());

		createFile("/pointTxt.txt");
		createFile("/level1Txt.txt");
		createFile("/level2Txt.txt");

		WriteFile("/pointTxt.txt",ReadFile("/pointTxt.txt").ToString());
		WriteFile("/level1Txt.txt",ReadLFile("/level1Txt.txt"));
		WriteFile("/level2Txt.txt",ReadLFile("/level2Txt.txt"));
	}
	
	public void WriteFile(string filepathIncludingFileName,string text)
	{
		// Without append, the file is replaced by text and a line break.
		System.IO.StreamWriter writer = new System.IO.StreamWriter(Application.persistentDataPath + filepathIncludingFileName);
		writer.WriteLine(text);
		writer.Flush();
		writer.Close();
	}
	
	public void createFile(string filepathIncludingFileName)
	{
		// Opening with append set creates a missing file and leaves an existing one's content as
		// it is.
		System.IO.StreamWriter writer = new System.IO.StreamWriter(Application.persistentDataPath + filepathIncludingFileName, true);
		writer.Close();
	}
	
	//here we are reading installed data from any file
	public int ReadFile(string filepathIncludingFileName)
	{
		
		
		System.IO.StreamReader reader = new System.IO.StreamReader(Application.persistentDataPath + filepathIncludingFileName);
		
		string line = string.Empty;
		
		while ((line = reader.ReadLine()) != null)
		{
		
			
			Debug.Log("line="+line);
			// int.Parse throws on a non-number, so counter and balance files must hold only whole
			// numbers.
			readPoints = int.Parse (line);
			
		}
		
		reader.Close();
		
		return readPoints;
		
	}

	public string ReadSFile(string filepathIncludingFileName)
	{
		
		
		System.IO.StreamReader reader = new System.IO.StreamReader(Application.persistentDataPath + filepathIncludingFileName);
		
		string line = string.Empty;
		
		while ((line = reader.ReadLine()) != null)
		{
			
			
			Debug.Log("line in slicer ="+line);
			slicerName = line;
			
		}
		
		reader.Close();

		// slicerName stays null only if no file read by this instance had a line, so spark is the
		// default for an empty slicer file.
		if (slicerName == null) {
			slicerName = "spark";
		}
		return slicerName;
		
	}

	public string ReadSlicerFile(string filepathIncludingFileName)
	{
		
		
		System.IO.StreamReader reader = new System.IO.StreamReader(Application.persistentDataPath + filepathIncludingFileName);
		
		string line = string.Empty;
		
		while ((line = reader.ReadLine()) != null)
		{
			
			
			Debug.Log("line in slicer ="+line);
			slicerState = line;
			
		}
		
		reader.Close();

		if (slicerState == null) {
			slicerState = "no";
		}
		return slicerState;
		
	}

	public string ReadLFile(string filepathIncludingFileName)
	{
		
		
		System.IO.StreamReader reader = new System.IO.StreamReader(Application.persistentDataPath + filepathIncludingFileName);
		
		string line = string.Empty;
		
		while ((line = reader.ReadLine()) != null)
		{
		
			
			Debug.Log("line="+line);
			levelState = line;
			
		}
		
		reader.Close();
		
		if (levelState == null) {
			levelState = "closed";
		}

		return levelState;
		
	}


}
