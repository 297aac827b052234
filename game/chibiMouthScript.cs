/*
 * Handles a chibi mouth attack driven by two events: shootEvent spawns a bullet and keeps it, and
 * finishEvent destroys it and then spends a stored shield or, with none left, makes the souls
 * manager lose a soul. The shield count lives in a file under persistent storage and is shown on
 * the shield button label.
 */
using UnityEngine;
using System.IO;

public class chibiMouthScript : MonoBehaviour {

	int _SheildCounter;
	int readPoints;
	GameObject _sheild;
	GameObject boom;
	public GameObject bullet;
	public Transform bulletPoint;
	GameObject mainCamera;
	GameObject soulsM;

	void Start () {


		soulsM = GameObject.FindGameObjectWithTag ("soulsManager");
		_sheild = GameObject.FindGameObjectWithTag ("sheildButton");

		
	}
	
	public void shootEvent (){	
		 // Only the latest bullet is kept, so finishEvent must follow shootEvent, and a second
		 // shoot before finish leaves the earlier bullet alive.
		 boom = Instantiate(bullet.gameObject,
		                              bulletPoint.position, 
		                              Quaternion.identity) as GameObject;

		
	}

	public void finishEvent (){	
		Destroy (boom.gameObject);	
		_SheildCounter = ReadFile ("/sheildItemTxt.txt");
		if (_SheildCounter <= 0) {
			soulsM.GetComponent<soulsManager>().LostSouls();
		}
		
		else {
			_SheildCounter = _SheildCounter - 1;		
			WriteFile ("/sheildItemTxt.txt",_SheildCounter.ToString ());
			_sheild.transform.Find("Label").GetComponent<UILabel> ().text = "X" + _SheildCounter;
			Debug.Log("heye hey sheild is here ...");
		}    
		
	}





	public int ReadFile(string filepathIncludingFileName )
	{
		StreamReader reader = new StreamReader(Application.persistentDataPath + filepathIncludingFileName) ;
		string line =string.Empty;
		do{
			line = reader.ReadLine();
			if (line != null){
				Debug.Log("line="+line);
				readPoints = int.Parse(line);    
			}
			
			
		}while (line != null);
		reader.Close();
		return readPoints;
		
	} 
	public void WriteFile(string filepathIncludingFileName,string text){
		StreamWriter writer = new StreamWriter(Application.persistentDataPath + filepathIncludingFileName); 
		writer.WriteLine(text);   
		writer.Flush();
		writer.Close();
		
	}
}
