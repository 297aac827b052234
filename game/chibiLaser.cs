/*
 * Fires a projectile while holding this body still, then releases it and charges a hit against the
 * player's stored shields. laserEvent must run before finishEvent, since finishEvent destroys the
 * projectile that laserEvent stored in boom. When the shield file holds zero or less, the souls
 * manager's LostSouls is called. Otherwise one shield is used, saved, and shown on the shield
 * button's label.
 */
using System.IO;
using UnityEngine;

public class chibiLaser : MonoBehaviour {

	public GameObject bullet;
	public Transform bulletPoint;

	private int _SheildCounter;
	private int readPoints;

	
	private GameObject _sheild;
	
	private GameObject soulsM;
	
	private GameObject boom;

	void Start () {
		soulsM = GameObject.FindGameObjectWithTag("soulsManager");
		_sheild = GameObject.FindGameObjectWithTag("sheildButton");
		
	}
	
	public void laserEvent()
	{
		
		// Freezing every axis keeps the body in place while it shoots; finishEvent clears these
		// constraints again.
		rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ|RigidbodyConstraints.FreezeRotation;
		
		boom = Instantiate(bullet.gameObject, bulletPoint.position, Quaternion.identity) as GameObject;
		boom.rigidbody.AddForce(Vector3.forward * 5);
		
	}

	public void finishEvent()
	{
		rigidbody.constraints = RigidbodyConstraints.None;
		rigidbody.useGravity =true;
		
		Destroy(boom.gameObject, 3.0f);
		_SheildCounter = ReadFile("/sheildItemTxt.txt");

		// With 2 shields stored, the count becomes 1, the file holds 1 and the label reads X1.
		if (_SheildCounter <= 0)
		{
			soulsM.GetComponent<soulsManager>().LostSouls();
		}
		else
		{
			_SheildCounter--;
			WriteFile("/sheildItemTxt.txt",_SheildCounter.ToString() );
			
			_sheild.transform.Find("Label").GetComponent<UILabel>().text = "X" + _SheildCounter;

			Debug.Log("heye hey sheild is here ...");

			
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

	public void WriteFile(string filepathIncludingFileName, string text)
	{
		StreamWriter theWriter = new StreamWriter(Application.persistentDataPath + filepathIncludingFileName);
		theWriter.WriteLine(text);
		theWriter.Flush();
		theWriter.Close();

	   
	}

}
