// Stand-in for the AdMob Android plugin: no ad service here, so no banner is ever shown; each
// call only writes a line.
using UnityEngine;

public enum AdMobAndroidAd { BANNER }

public enum AdMobAdPlacement { HOME }

public static class AdMobAndroid
{
	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Debug.Log("[AdMob] no banner");
	}

	public static void hideBanner(bool shouldHide)
	{
	}
}
