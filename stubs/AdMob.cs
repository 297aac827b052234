// Stand-in for the AdMob Android banner plugin: no ad service can be reached here, so it prints
// the banner that it would show.
using UnityEngine;

public enum AdMobAndroidAd { phone320x50 }

public enum AdMobAdPlacement { TopCenter, BottomCenter }

public static class AdMobAndroid
{
	static string publisher;

	public static void init(string publisherId) => publisher = publisherId;

	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement) =>
		Debug.Log("AdMob banner " + type.ToString().Substring(5) + " at " + placement + " for " + publisher);
}
