/*
 * On scene start, sets up the ad plugin and places a phone-sized banner at bottom center.
 */
using UnityEngine;

public class levelAdsScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	

		AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");
		AdMobAndroid.createBanner(AdMobAndroidAd.phone320x50, AdMobAdPlacement.BottomCenter);
		
		
	}
}
