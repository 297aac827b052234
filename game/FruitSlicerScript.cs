/*
 * Drives the player's slicer. Each frame it eases a follower toward the slicer, sets a light's
 * brightness from how far it moved, and keeps that movement for any fruit it cuts. Awake reads the
 * chosen slicer name from a text file under the persistent data path and turns on the matching
 * sparks child and sound. Triggers add to a score kept in another text file. For GasBoom, a hit
 * either spends a shield charge stored in a third file or costs a soul through the tagged souls
 * manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

[Serializable]
public class FruitSlicerScript : MonoBehaviour
{
	public AudioClip RslicerSound;

	public AudioClip FslicerSound;

	public AudioClip SslicerSound;

	public AudioClip CslicerSound;

	public AudioClip LslicerSound;

	public GameObject mainLight;

	public float multiplier = 2f;

	public GameObject mainCamera;

	public Vector2 XYraw = Vector2.zero;

	public Vector2 XYfixed = Vector2.zero;

	public Vector2 XYmin = Vector2.zero;

	public Vector2 XYmax = Vector2.zero;

	public Vector2 XYprev = Vector2.zero;

	/// <summary>
	/// Movement since last frame scaled by multiplier, handed to each fruit this slicer cuts.
	/// </summary>
	public Vector2 XYdiff = Vector2.zero;

	public GameObject sparks;

	public GameObject burns;

	public float smoothTime = 0.3f;

	public GameObject follower;

	private float lightVelocity;

	public float followSpeed = 0.3f;

	private Vector3 followerVelocity = Vector3.zero;

	public int points;

	/// <summary>
	/// Last value parsed from the points file; it keeps its old value when the file is missing or
	/// empty.
	/// </summary>
	public int readPoints;

	/// <summary>
	/// Holds the last parsed shield count between calls, so an empty shield file returns the
	/// previous value.
	/// </summary>
	private int sheildPoints;

	public string FileName = "pointTxt";

	private StreamWriter writer;

	private string slicerName;

	public GameObject moneyEffect;

	public GameObject effect;

	public string filePath = "/pointTxt.txt";

	public List<Transform> chibiListTransform = new List<Transform>();

	public GameObject potionReplacer;

	public GameObject soulsMGO;

	public int _SheildCounter;

	public virtual void Awake()
	{
		Debug.Log(Application.persistentDataPath + "/slicerTxt.txt");
		soulsMGO = GameObject.FindGameObjectWithTag("soulsManager");
		mainCamera = GameObject.Find("Main Camera");
		// Loads the saved score into readPoints before any slice adds to it.
		ReadFile("/pointTxt.txt");
		string slicer = ReadSlicerFile("/slicerTxt.txt");
		Debug.Log(slicer + ")))))))*************)))))))))))))))");
		// A missing file makes ReadSlicerFile return spark, which selects the default sparks and
		// sound. Other names match by prefix, so rabbit2 selects rabbit. A name matching none
		// leaves the children and clip as the scene set them.
		if (slicer == null || slicer == "spark")
		{
			audio.clip = SslicerSound;
			transform.Find("rabbitSparks").gameObject.SetActive(false);
			transform.Find("SliceSparks").gameObject.SetActive(true);
			transform.Find("fireSparks").gameObject.SetActive(false);
			transform.Find("lightningSparks").gameObject.SetActive(false);
			transform.Find("catSparks").gameObject.SetActive(false);
		}
		else if (slicer.StartsWith("rabbit"))
		{
			audio.clip = RslicerSound;
			Debug.Log("time to disable enable rabbit");
			transform.Find("rabbitSparks").gameObject.SetActive(true);
			transform.Find("SliceSparks").gameObject.SetActive(false);
			transform.Find("fireSparks").gameObject.SetActive(false);
			transform.Find("lightningSparks").gameObject.SetActive(false);
			transform.Find("catSparks").gameObject.SetActive(false);
		}
		else if (slicer.StartsWith("cat"))
		{
			audio.clip = CslicerSound;
			transform.Find("rabbitSparks").gameObject.SetActive(false);
			transform.Find("SliceSparks").gameObject.SetActive(false);
			transform.Find("fireSparks").gameObject.SetActive(false);
			transform.Find("lightningSparks").gameObject.SetActive(false);
			transform.Find("catSparks").gameObject.SetActive(true);
		}
		else if (slicer.StartsWith("fire"))
		{
			audio.clip = FslicerSound;
			transform.Find("rabbitSparks").gameObject.SetActive(false);
			transform.Find("SliceSparks").gameObject.SetActive(false);
			transform.Find("fireSparks").gameObject.SetActive(true);
			transform.Find("lightningSparks").gameObject.SetActive(false);
			transform.Find("catSparks").gameObject.SetActive(false);
		}
		else if (slicer.StartsWith("lightning"))
		{
			audio.clip = LslicerSound;
			transform.Find("rabbitSparks").gameObject.SetActive(false);
			transform.Find("SliceSparks").gameObject.SetActive(false);
			transform.Find("fireSparks").gameObject.SetActive(false);
			transform.Find("lightningSparks").gameObject.SetActive(true);
			transform.Find("catSparks").gameObject.SetActive(false);
		}
		Debug.Log("read points" + readPoints);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Objects tagged point are worth 7 via addrabbitPoints, while boom and ordinary fruit are
		// worth 1.
		if (other.gameObject.tag == "point")
		{
			effect = Instantiate(moneyEffect, other.transform.position, other.transform.rotation) as GameObject;
			Destroy(other.gameObject);
			Destroy(effect.gameObject, 4f);
			addrabbitPoints();
		}
		else if (other.gameObject.tag == "GasBoom")
		{
			other.gameObject.GetComponent<AudioSource>().audio.Play();
			Destroy(other.gameObject);
			// Shield charges live in their own file. With none left the hit costs a soul;
			// otherwise one charge is used and the reduced count is saved back.
			_SheildCounter = ReadSheildFile("/sheildItemTxt.txt");
			if (_SheildCounter == null)
			{
				_SheildCounter = 0;
			}
			if (_SheildCounter <= 0)
			{
				soulsMGO.gameObject.GetComponent<soulsManager>().LostSouls();
			}
			else
			{
				Debug.Log("wow a sheild protection :) ");
				_SheildCounter--;
				WriteFile("/sheildItemTxt.txt", _SheildCounter.ToString());
			}
		}
		else if (other.gameObject.tag == "boom")
		{
			effect = Instantiate(moneyEffect, other.transform.position, other.transform.rotation) as GameObject;
			Destroy(other.gameObject);
			Destroy(effect.gameObject, 3f);
			addPoints();
		}
		else
		{
			// Any other collider is treated as fruit. It must carry FruitScript, which receives
			// this frame's motion before exploding.
			if (other.gameObject.GetComponent<AudioSource>() != null)
			{
				Debug.Log(other.gameObject.name);
				other.audio.Play();
			}
			addPoints();
			other.transform.gameObject.GetComponent<FruitScript>().XYdiff = XYdiff;
			other.transform.gameObject.GetComponent<FruitScript>().explode();
		}
	}

	public virtual void Update()
	{
		Debug.Log(points);
		// The follower trails the slicer and catches up in roughly followSpeed seconds.
		follower.transform.position = Vector3.SmoothDamp(follower.transform.position, transform.position, ref followerVelocity, followSpeed);
		XYraw = new Vector2(transform.position.x, transform.position.y);
		// The target brightness is a tenth of the distance moved since last frame. For example,
		// moving 20 units aims at 2; the result is smoothed over smoothTime and then held to
		// 0.1..3.
		float intensity = Mathf.SmoothDamp(mainLight.GetComponent<Light>().intensity, Vector2.Distance(XYraw, XYprev) * 0.1f, ref lightVelocity, smoothTime);
		intensity = Mathf.Clamp(intensity, 0.1f, 3f);
		mainLight.GetComponent<Light>().intensity = intensity;
		// Above 0.5, fast movement leaves a burn mark every frame and starts the slice sound,
		// pitched by the brightness, unless it is already playing.
		if (intensity > 0.5f)
		{
			Instantiate(burns, transform.position, transform.rotation);
			if (!audio.isPlaying)
			{
				audio.pitch = intensity;
				audio.Play();
			}
		}
		// Moving from (0,0) to (3,4) with multiplier 2 gives (6,8). XYprev is updated only after
		// this, so the next frame measures from the current spot.
		XYdiff = new Vector2((XYraw.x - XYprev.x) * multiplier, (XYraw.y - XYprev.y) * multiplier);
		XYprev = XYraw;
	}

	public virtual void addPoints()
	{
		// Rereading first keeps the file as the running total. For example, a file holding 10
		// leads to 11 being written back.
		ReadFile("/pointTxt.txt");
		points = readPoints + 1;
		readPoints = points;
		Debug.Log("all points" + points);
		WriteFile("/pointTxt.txt", points.ToString());
	}

	public virtual void addrabbitPoints()
	{
		ReadFile("/pointTxt.txt");
		points = readPoints + 7;
		readPoints = points;
		Debug.Log("all points" + points);
		WriteFile("/pointTxt.txt", points.ToString());
	}

	public virtual void OnApplicationQuit()
	{
	}

	/// <summary>
	/// Replaces the whole file under the persistent data path with text plus a line break.
	/// </summary>
	public virtual void WriteFile(string filepathIncludingFileName, string text)
	{
		StreamWriter streamWriter = new StreamWriter(Application.persistentDataPath + filepathIncludingFileName);
		streamWriter.WriteLine(text);
		streamWriter.Flush();
		streamWriter.Close();
	}

	/// <summary>
	/// Returns 0 when the file is missing; otherwise it parses the last line as an int, and a
	/// non-numeric line throws FormatException.
	/// </summary>
	public virtual int ReadSheildFile(string filepathIncludingFileName)
	{
		if (!File.Exists(Application.persistentDataPath + filepathIncludingFileName))
		{
			return 0;
		}
		StreamReader streamReader = File.OpenText(Application.persistentDataPath + filepathIncludingFileName);
		string line = string.Empty;
		while (true)
		{
			line = streamReader.ReadLine();
			if (line == null)
			{
				break;
			}
			sheildPoints = int.Parse(line);
		}
		streamReader.Close();
		if (sheildPoints == null)
		{
			sheildPoints = 0;
		}
		return sheildPoints;
	}

	/// <summary>
	/// Sets readPoints to the number on the file's last line. A missing or empty file leaves
	/// readPoints unchanged.
	/// </summary>
	public virtual void ReadFile(string filepathIncludingFileName)
	{
		if (!File.Exists(Application.persistentDataPath + filepathIncludingFileName))
		{
			return;
		}
		StreamReader streamReader = File.OpenText(Application.persistentDataPath + filepathIncludingFileName);
		string line = string.Empty;
		while (true)
		{
			line = streamReader.ReadLine();
			if (line == null)
			{
				break;
			}
			Debug.Log("line=" + line);
			readPoints = int.Parse(line);
		}
		streamReader.Close();
	}

	/// <summary>
	/// Returns spark when the file is missing; otherwise the last line, or an earlier call's name
	/// if the file is empty.
	/// </summary>
	public virtual string ReadSlicerFile(string filepathIncludingFileName)
	{
		if (!File.Exists(Application.persistentDataPath + filepathIncludingFileName))
		{
			return "spark";
		}
		StreamReader streamReader = File.OpenText(Application.persistentDataPath + filepathIncludingFileName);
		string line = string.Empty;
		while (true)
		{
			line = streamReader.ReadLine();
			if (line == null)
			{
				break;
			}
			Debug.Log("line= ************************* " + line);
			slicerName = line;
		}
		streamReader.Close();
		if (slicerName == null)
		{
			slicerName = "spark";
		}
		return slicerName;
	}
}
