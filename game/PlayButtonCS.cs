/*
 * On click, loads the scene whose name is in LevelName.
 */
using UnityEngine;


public class PlayButtonCS : MonoBehaviour 
{
	public string LevelName = " ";
	
	void OnClick() 
	{
		Application.LoadLevel(LevelName);
	}
}
