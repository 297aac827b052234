/*
 * Shows UI sprite effects by giving a UISlicedSprite its atlas and hides them by setting the atlas
 * to null. A click shows the BOOM-tagged sprite for 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class tryceil : MonoBehaviour
{
	
	
	private GameObject BOOM;
	private GameObject SPLASH;
	
	public UIAtlas Batlas;
	public UIAtlas Satlas;
	
	IEnumerator BOOOMEffect()
	{
		showBOOMEffect();
		yield return new WaitForSeconds(1.5f);
		HideBOOMEffect();
	}
	
	/// <summary>
	/// Runs the same show, wait 1.5 seconds, hide sequence for the SPLASH-tagged sprite.
	/// </summary>
	IEnumerator SPLASHEffect()
	{
		showSPLASHEffect();
		yield return new WaitForSeconds(1.5f);
		HideSPLASHEffect();
	}



	/// <summary>
	/// Both sprites must exist with these tags before any effect runs.
	/// </summary>
	void Start () {
		BOOM = GameObject.FindGameObjectWithTag("BOOOM");
		SPLASH = GameObject.FindGameObjectWithTag("SPLASH");
		
	}

	private void OnClick()
	{
		StartCoroutine(BOOOMEffect());

	}

	public void showBOOMEffect()
	{
		BOOM.GetComponent<UISlicedSprite>().atlas = Batlas;
	}

	public void showSPLASHEffect()
	{
		SPLASH.GetComponent<UISlicedSprite>().atlas = Satlas;
	}
	
	public void HideBOOMEffect()
	{
		BOOM.GetComponent<UISlicedSprite>().atlas =null;
	}

	public void HideSPLASHEffect()
	{
		SPLASH.GetComponent<UISlicedSprite>().atlas =null;
	}
}
