// Stand-in for the ad network's AdsManager, which can't be had here: it shows no ad and logs each call.
using UnityEngine;

public static class AdsManager {
	public static void ShowBannerAd () { Debug.Log("Ads: banner shown"); }
	public static void ShowAd () { Debug.Log("Ads: ad shown"); }
	public static void HideAdMobBanner () { Debug.Log("Ads: banner hidden"); }
}
