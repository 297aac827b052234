/*
 * Runs the shield, potion and bomb item buttons, whose counts persist as one-line text files under
 * Application.persistentDataPath. Start picks the item from the GameObject's name, loads its count
 * and shows it as "X" plus the count. OnClick spends one item when the count is above zero: it
 * plays the audio, runs the item's effect, decrements the count, relabels the button and rewrites
 * the file. Update keeps the shield label in step with its file.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class itemsButtonsController : MonoBehaviour {

	int _BoomCounter ;
	int _CeilCounter ;
	int _VanishCounter ;
	int _SheildCounter ;
	int _PotionCounter ;
	int readPoints;
	GameObject sheildOBJ;
	GameObject gameOverObj;
	public UIAtlas _Gatlas;
	public GameObject potionReplacer;
	public GameObject Beffect;
	public GameObject Peffect;
	public GameObject seffect;
	List<Transform> chibiListTransform = new List<Transform>();
	
	Transform effectPoint;

	/// <summary>
	/// Flashes the game-over sprite for 0.19 seconds by giving it the atlas and then clearing it.
	/// </summary>
	IEnumerator GameOverEffect(){
		ShowGameOverEffect ();
		yield return new WaitForSeconds(0.19f);
		HideGameOverEffect ();
	}

	// Use this for initialization
	void Start () 
	{
		gameOverObj = GameObject.FindGameObjectWithTag ("GameOver");
		effectPoint = GameObject.FindGameObjectWithTag ("effect point").transform;
		sheildOBJ = GameObject.FindGameObjectWithTag ("sheildButton");
		// Any other name leaves all counters at zero.
		if (this.gameObject.name == "sheildButton") {
			_SheildCounter = ReadFile ("/sheildItemTxt.txt");
			Debug.Log ("level 1 sheild folder value  : " + ReadFile ("/sheildItemTxt.txt"));
			transform.Find ("Label").GetComponent<UILabel> ().text = "X" + _SheildCounter.ToString ();
		}else if (this.gameObject.name == "potionButton") {
			_PotionCounter = ReadFile ("/potionItemTxt.txt");
			transform.Find ("Label").GetComponent<UILabel> ().text = "X" + _PotionCounter.ToString ();
		} else if (this.gameObject.name == "BoombButton") {
			_BoomCounter = ReadFile ("/boomItemTxt.txt");
			transform.Find ("Label").GetComponent<UILabel> ().text = "X" + _BoomCounter.ToString ();
		}
	}

	/// <summary>
	/// Runs on every instance and rereads the shield file each frame, so the shield label tracks
	/// the stored count whichever item this instance handles.
	/// </summary>
	void Update()
	{
		_SheildCounter = ReadFile ("/sheildItemTxt.txt");
		sheildOBJ.transform.Find ("Label").GetComponent<UILabel> ().text = "X" + _SheildCounter.ToString ();
	}

	void OnClick () 
	{


		if (this.gameObject.name == "sheildButton") 
		{
			Debug.Log ("a sheild has been used ");
			// At zero or below, only a log happens; otherwise the count drops by one, so 3 becomes
			// 2 and the file then holds "2".
			if (_SheildCounter <= 0)
			{
				Debug.Log("cant use more sheilds are finished");
			}else{
				GetComponent<AudioSource>( ).Play();
				_SheildCounter--;
				transform.Find ("Label").GetComponent<UILabel> ().text = "X" + _SheildCounter;
				

				WriteFile ("/sheildItemTxt.txt", _SheildCounter.ToString ());
			
			}
		
		} else if (this.gameObject.name == "potionButton") 
		{
			Debug.Log ("a potion has been used ... call magicalPotion function");
			if (_PotionCounter <= 0)
			{
				Debug.Log("cant use more potions are finished");
			}else{
				StartCoroutine (GameOverEffect ());
				GetComponent<AudioSource>( ).Play();
				magicalPotion();
				_PotionCounter--;
				transform.Find ("Label").GetComponent<UILabel> ().text = "X" + _PotionCounter;


				WriteFile ("/potionItemTxt.txt", _PotionCounter.ToString ());

			}
			
		} else if (this.gameObject.name == "BoombButton") 
		{
			Debug.Log ("a boom has been used ");
			if (_BoomCounter <= 0)
			{
				Debug.Log("cant use more booms are finished");
			}else{
				GetComponent<AudioSource>( ).Play();
				boomExplosion();
				_BoomCounter--;
				transform.Find ("Label").GetComponent<UILabel> ().text = "X" + _BoomCounter;


				WriteFile ("/boomItemTxt.txt", _BoomCounter.ToString ());

			}
			
		}

	}

	public int getSheildCounter()
	{
		return _SheildCounter;
	}
	
	//used to write value to files ... it opens a file so if we use a non existing file path ... it will creat a new txt file ..
	public void WriteFile(string filepathIncludingFileName,string text)
	{
		// Without append, the file is replaced by the single line of text.
		System.IO.StreamWriter writer = new System.IO.StreamWriter(Application.persistentDataPath + filepathIncludingFileName);
		writer.WriteLine(text);
		writer.Flush();
		writer.Close();
	}

	//here we are reading installed data from any file
	public int ReadFile(string filepathIncludingFileName)
	{
		
		
		// Returns the last line parsed as an int; an empty file returns readPoints from an earlier
		// read, and a non-numeric line makes int.Parse throw.
		System.IO.StreamReader reader = new System.IO.StreamReader(Application.persistentDataPath + filepathIncludingFileName);
		
		string line = string.Empty;
		
		while ((line = reader.ReadLine()) != null)
		{

			Debug.Log ("the points in the selected item file is : " + line);
			readPoints = int.Parse (line);
			
		}
		
		reader.Close();
		
		return readPoints;
		
	}

	/// <summary>
	/// Replaces every chibi-tagged object with a potionReplacer at its position and rotation, after
	/// spawning the potion effect for two seconds.
	/// </summary>
	public void magicalPotion(){
		GameObject _potionEffect = Instantiate (Peffect.gameObject, effectPoint.position, Peffect.transform.rotation) as GameObject;
		Destroy (_potionEffect.gameObject, 2f);
		GameObject[] chibis;
		chibis = GameObject.FindGameObjectsWithTag ("chibi");
		if (chibis != null) {
			
			for (int i = 0; i < chibis.Length; i++) {
				if (chibis [i].gameObject != null) {
					chibiListTransform.Add (chibis [i].transform);
				} 
				
				// Destroy waits until the end of the frame, so the collected transforms stay
				// readable in the loop below.
				Destroy(chibis[i].gameObject);
			}

			for (int m = 0; m < chibiListTransform.Count; m++) {
				if (chibiListTransform [m] != null) {
								Instantiate (potionReplacer, chibiListTransform [m].transform.position, chibiListTransform [m].transform.rotation);
								// Removing the entry and stepping m back keeps the index on the
								// next entry; only null entries stay in the list.
								chibiListTransform.RemoveAt (m);
								m--;

				} else {
						Debug.Log ("am null no y r null ..... :) tale it easy ..... ");
				}
		}
		
	}}


	/// <summary>
	/// Destroys every chibi-tagged object, calls its FruitScript explode, then spawns the bomb
	/// effect for two seconds.
	/// </summary>
	public void boomExplosion(){
		GameObject[] chibis;
		chibis = GameObject.FindGameObjectsWithTag ("chibi");
		if (chibis != null) {
			
			for (int i = 0; i < chibis.Length; i++) {
				if (chibis [i].gameObject != null) {
					Destroy(chibis[i].gameObject);
					// This works after Destroy because destruction is deferred to the end of the
					// frame.
					chibis[i].GetComponent<FruitScript>().explode();
				} 
			}
			
		}

		GameObject _boomEffect = Instantiate (Beffect.gameObject, effectPoint.position, Beffect.transform.rotation) as GameObject;
		Destroy (_boomEffect.gameObject, 2f);
	}

	/// <summary>
	/// The sprite draws only while it has an atlas; HideGameOverEffect hides it by setting the
	/// atlas to null.
	/// </summary>
	public void ShowGameOverEffect(){
		gameOverObj.GetComponent<UISlicedSprite>( ).atlas = _Gatlas;
	}
	
	public void HideGameOverEffect(){
		gameOverObj.GetComponent<UISlicedSprite>( ).atlas = null;
	}

}
