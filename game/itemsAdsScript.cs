/*
 * On scene start, initializes the ad plugin and shows a phone-sized banner at bottom center.
 */
using UnityEngine;

public class itemsAdsScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");
		AdMobAndroid.createBanner(AdMobAndroidAd.phone320x50, AdMobAdPlacement.BottomCenter);
		
	}
}
