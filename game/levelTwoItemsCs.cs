/*
 * Runs a limited-use item button that acts as the ceil item or the vanish item, chosen by the
 * GameObject's name. Start loads both counts from files in the persistent data folder and shows
 * the matching one as X plus the count. OnClick spends one, saves the new count and triggers the
 * item. The ceil item spawns an effect and pauses the animation of every chibi-tagged object for 5
 * seconds. The vanish item spawns a 2-second particle effect and destroys every object tagged
 * chibi or v.
 */
using System.IO;
using UnityEngine;
using System.Collections;

public class levelTwoItemsCs : MonoBehaviour
{

	private int _CeilCounter;
	private int _VanishCounter;
	
	public GameObject ceil;
	public GameObject vanish;

	

	private GameObject effectPoint;

	private GameObject effect;
	private GameObject vanishEffect;
	
	
	private int readPoints;

	
	
	IEnumerator ceilFreez()
	{ 
		ceilActivation();
		// The instance is kept in a local and restored before breakCeil, so the effect destroyed
		// is the one spawned here, even if another click reassigned the field during the wait.
		GameObject ceilEffect = effect;
		
		yield return new WaitForSeconds(5);
		effect = ceilEffect;
		breakCeil();
	}


	void Start ()
	{
		 effectPoint = GameObject.FindGameObjectWithTag("effect point");
	
		
		 // Both files are read whichever button this is, so both must exist and hold a number.
		 _CeilCounter = ReadFile("/ceilItemTxt.txt");
		 _VanishCounter = ReadFile("/vanishItemTxt.txt");

		 if (name == ("ceilButton"))
		 {
			 transform.Find("Label").GetComponent<UILabel>().text = "X" + _CeilCounter;

			 
		 }
		 else if (name == ("vanishButton"))
		 {
			 transform.Find("Label").GetComponent<UILabel>().text = "X" + _VanishCounter;
			 
		 }


	}
	
	void OnClick()
	{
		if (name == ("ceilButton"))
		{
			Debug.Log("a ceil has been used ");

			// A count of zero or less blocks use; with 3 ceils left, a click shows X2 and writes
			// 2.
			if (_CeilCounter <= 0)
			{
				Debug.Log("cant use more ceils are finished");
			}
			else
			{
				audio.Play();
				_CeilCounter--;
				transform.Find("Label").GetComponent<UILabel>().text = "X" + _CeilCounter;

				StartCoroutine(ceilFreez());
				WriteFile("/ceilItemTxt.txt",_CeilCounter.ToString() );
				
			}
		
		}

		else if (name == ("vanishButton"))
		{
			Debug.Log("a vanish has been used ");
			if (_VanishCounter <= 0)
			{
				Debug.Log("cant use more vanish are finished");
			}
			else
			{
				audio.Play();

				VanishFunction();
				
				_VanishCounter--;
				transform.Find("Label").GetComponent<UILabel>().text = "X" + _VanishCounter;
				WriteFile("/vanishItemTxt.txt",_VanishCounter.ToString() );
				
			}
		
		}
		

	}

	public void ceilActivation()
	{
		// Uses the prefab's own rotation, not the effect point's.
		effect = Instantiate(ceil.gameObject, effectPoint.transform.position, ceil.transform.rotation) as GameObject;

		GameObject[] chibis = GameObject.FindGameObjectsWithTag("chibi");
		if(chibis != null)
		{
			for(int i = 0; i < chibis.Length; i++)
			{
				if(chibis[i].gameObject != null)
				{
					chibis[i].animation.Stop();
				}    
			}
		}
	}

	public void breakCeil()
	{
		Destroy(effect.gameObject);
		GameObject[] chibis = GameObject.FindGameObjectsWithTag("chibi");
		if(chibis != null)
		{
			for(int i = 0; i < chibis.Length; i++)
			{
				if(chibis[i].gameObject != null)
				{
					chibis[i].animation.Play();
				}    
			}
		}
	}
	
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
	
	public void VanishFunction()
	{
		
		vanishPartical();
		GameObject[] chibis = GameObject.FindGameObjectsWithTag("chibi");
		// Both tag lists are collected up front; Destroy removes the objects later in the frame.
		GameObject[] venampires = GameObject.FindGameObjectsWithTag("v");
		if(chibis != null)
		{
			for(int i = 0; i < chibis.Length; i++)
			{
				if(chibis[i].gameObject != null)
				{
					Destroy(chibis[i].gameObject);
				}    
			}
		}
		
		for(int j = 0; j < venampires.Length; j++)
		{
			if(venampires[j].gameObject != null)
			{
				Destroy(venampires[j].gameObject);
			}    
		}
		
	}
	public void vanishPartical()
	{
		// The particle object removes itself after 2 seconds.
		vanishEffect = Instantiate(vanish.gameObject, effectPoint.transform.position, vanish.transform.rotation) as GameObject;
		
		Destroy(vanishEffect.gameObject, 2);
	}
	
}
