/*
 * Deducts 180 points from a balance kept as text in the persistent data folder and plays a short
 * lost-money effect. StealMoney reads the balance, lowers it, writes it back and starts
 * LostMoneyEffect. LostMoneyEffect plays the Lost object's sound and shows its sprite for 0.8
 * seconds.
 */
using System.IO;
using UnityEngine;
using System.Collections;

public class chibiKing : MonoBehaviour {

	private string filePath = "/pointTxt.txt";
	int  playerBalance;
	int readPoints;

	private GameObject LostMoney;

	public UIAtlas Latlas;


	IEnumerator LostMoneyEffect()
	{
		LostMoney.audio.Play();
		
		showEffect();
		yield return new WaitForSeconds(.8f);
		LostMoney.audio.Stop();
		
		HideEffect();
	}
	
	public void HideEffect()
	{
		// Clearing the atlas is what hides the sprite; showEffect makes it visible again by
		// restoring Latlas.
		LostMoney.GetComponent<UISlicedSprite>().atlas = null;
	}
	
	public void showEffect()
	{
		LostMoney.GetComponent<UISlicedSprite>().atlas = Latlas;
	}

	
	

	
	
	void Start () {
		LostMoney = GameObject.FindGameObjectWithTag("Lost");
		
	}
	


	public void StealMoney()
	{
		playerBalance = ReadFile(filePath);

		Debug.Log("my balance befor steal "+playerBalance);
		
		// A balance of 250 becomes 70; a balance under 180, such as 100, is set to 0 rather than
		// going negative.
		if (playerBalance >= 180 )
		{
			StartCoroutine(LostMoneyEffect());
			playerBalance = playerBalance - 180;
			Debug.Log("my balance after steal "+playerBalance);
			WriteFile(filePath, playerBalance.ToString());

		}

		else if (playerBalance < 180)
		{
			Debug.Log("hahah 9afa 3l 7adedh :) ");
			StartCoroutine(LostMoneyEffect());
			playerBalance = 0;
			WriteFile(filePath,playerBalance.ToString());
			
			
		}
		
		
		
	}
	
	/// <summary>
	/// Returns the number on the file's last line; an empty file leaves readPoints unchanged and
	/// returns it.
	/// </summary>
	public int ReadFile(string filepathIncludingFileName)
	{
		StreamReader theReader = new StreamReader(Application.persistentDataPath + filepathIncludingFileName);
	  

		string line = string.Empty;

		do
		{
			line = theReader.ReadLine();
		    
			if (line != null)
			{
				Debug.Log("line=" + line);
				readPoints = int.Parse(line);
			
			}

		} while (line != null);

		theReader.Close();

	
		return readPoints;

	}
	
	// GAME BALANCE ///////////	
	public void WriteFile(string filepathIncludingFileName, string text)
	{
		StreamWriter theWriter = new StreamWriter(Application.persistentDataPath + filepathIncludingFileName);
		theWriter.WriteLine(text);
		theWriter.Flush();
		theWriter.Close();

	   
	}
}
