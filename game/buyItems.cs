/*
 * Sells shop items for points kept in text files under Application.persistentDataPath. On each
 * click it reads the balance file and picks an item by the name of the game object this script
 * sits on. If the balance covers the price, it deducts the price, adds one to that item's count
 * file and shows the count on a child label. All state lives on disk through ReadFile and
 * WriteFile, so counts and balance survive between runs and other scripts read the same files.
 */
using UnityEngine;

public class buyItems : MonoBehaviour {

	/// <summary>
	/// Relative path of the balance file; ReadFile and WriteFile prefix it with
	/// Application.persistentDataPath, and the leading slash separates it from that folder.
	/// </summary>
	private string filePath = "/pointTxt.txt";
	private int playerBalance ;
	private int readPoints;
	private int _BoomCounter ;
	private int _CeilCounter ;
	private int _VanishCounter ;
	private int _SheildCounter ;
	private int _PotionCounter ;

	// Use this for initialization
	void Start () 
	{

		// This value is only logged; OnClick reads the file again, so it sees balance changes
		// written after Start.
		playerBalance = ReadFile (filePath);
		Debug.Log ("my balance befor " + playerBalance);

	}

	void OnClick () {
		playerBalance = ReadFile (filePath);


		// The object name picks item and price: 280 for sheildItem, 950 for vanishItem, 800 for
		// ceilItem, 550 for potionItem and 500 for boomItem, and any other name buys nothing. For
		// example, a balance of 1000 buying sheildItem leaves 720, and a stored count of 2 becomes
		// 3 with the label reading X3.
		if (this.gameObject.name == "sheildItem") {
						if (playerBalance >= 280) {
								playerBalance -= 280;
								Debug.Log ("my balance after buying sheild : " + playerBalance);

								_SheildCounter = ReadFile ("/sheildItemTxt.txt");
								Debug.Log ("after buying a sheild : " + ReadFile ("/sheildItemTxt.txt"));
								_SheildCounter++;
								transform.Find ("priceUILabel").GetComponent<UILabel> ().text = "X" + _SheildCounter.ToString ();
								// The new balance is written before the count, and each WriteFile
								// replaces its whole file with one line.
								WriteFile (filePath, playerBalance.ToString ());
								WriteFile ("/sheildItemTxt.txt", _SheildCounter.ToString ());
								Debug.Log ("after writing to the sheild file : " + ReadFile ("/sheildItemTxt.txt"));
						} else if (playerBalance < 280) {
								Debug.Log ("you cant purcash");
						}

		} else if (this.gameObject.name == "vanishItem") {
			if (playerBalance >= 950) {
				playerBalance -= 950;
				Debug.Log ("my balance after " + playerBalance);

				_VanishCounter = ReadFile ("/vanishItemTxt.txt");
				_VanishCounter++;
				transform.Find ("priceUILabel").GetComponent<UILabel> ().text = "X" + _VanishCounter.ToString ();
				WriteFile (filePath, playerBalance.ToString ());
				WriteFile ("/vanishItemTxt.txt", _VanishCounter.ToString ());
			} else if (playerBalance < 950) {
				Debug.Log ("you cant purcash");
			}
			
		} else if (this.gameObject.name == "ceilItem") {
			if (playerBalance >= 800) {
				playerBalance -= 800;
				Debug.Log ("my balance after " + playerBalance);

				_CeilCounter = ReadFile ("/ceilItemTxt.txt");
				_CeilCounter++;
				transform.Find ("priceUILabel").GetComponent<UILabel> ().text = "X" + _CeilCounter.ToString ();
				WriteFile (filePath, playerBalance.ToString ());
				WriteFile ("/ceilItemTxt.txt", _CeilCounter.ToString ());
			} else if (playerBalance < 800) {
				Debug.Log ("you cant purcash");
			}
			
		} else if (this.gameObject.name == "potionItem") {
			if (playerBalance >= 550) {
				playerBalance -= 550;
				Debug.Log ("my balance after " + playerBalance);

				_PotionCounter = ReadFile ("/potionItemTxt.txt");
				_PotionCounter++;
				transform.Find ("priceUILabel").GetComponent<UILabel> ().text = "X" + _PotionCounter.ToString ();
				WriteFile (filePath, playerBalance.ToString ());
				WriteFile ("/potionItemTxt.txt", _PotionCounter.ToString ());
			} else if (playerBalance < 550) {
				Debug.Log ("you cant purcash");
			}
			
		} else if (this.gameObject.name == "boomItem") {
			if (playerBalance >= 500) {
				playerBalance -= 500;
				Debug.Log ("my balance after " + playerBalance);

				_BoomCounter = ReadFile ("/boomItemTxt.txt");
				_BoomCounter++;
				transform.Find ("priceUILabel").GetComponent<UILabel> ().text = "X" + _BoomCounter.ToString ();
				WriteFile (filePath, playerBalance.ToString ());
				WriteFile ("/boomItemTxt.txt", _BoomCounter.ToString ());
			} else if (playerBalance < 500) {
				Debug.Log ("you cant purcash");
			}
			
		}

	}

	//here we are reading installed data from any file
	public int ReadFile(string filepathIncludingFileName)
	{
		
		
		// Every line is parsed and only the last one is kept. int.Parse throws on any line that is
		// not a whole number, and an empty file returns whatever readPoints already held.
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
}
