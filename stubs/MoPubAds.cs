// Stand-in for the ad service (MoPubAds, MoPubAdPosition): there is no ad network here; each call
// prints what the service would do.
using UnityEngine;

public enum MoPubAdPosition
{
	TopLeft
}

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner-unit";
	public static string _interstitialOnStartId = "interstitial-on-start";
	public static string _interstitialOnSelectionId = "interstitial-on-selection";
	public static string _interstitialOnGpEndId = "interstitial-on-gameplay-end";

	public static void loadAd(string adUnitId)
	{
		Debug.Log("Ad: load interstitial " + adUnitId);
	}

	public static void showAd(string adUnitId)
	{
		Debug.Log("Ad: show interstitial " + adUnitId);
	}

	public static void initBanner(string adUnitId, MoPubAdPosition position)
	{
		Debug.Log("Ad: create banner " + adUnitId + " at " + position);
	}

	public static void showBanner()
	{
		Debug.Log("Ad: show banner");
	}

	public static void hideBanner()
	{
		Debug.Log("Ad: hide banner");
	}
}
