// Stand-ins for the ad and analytics plug-ins (AdMob, Chartboost, Google Analytics; not their
// code): no service is reached, each call only logs itself.
using UnityEngine;

public class AdmobAd
{
	public enum BannerAdType { SmartBanner }
	public enum AdLayout { AdLayoutBottomCenter, Bottom }

	static AdmobAd instance;

	public static AdmobAd Instance() { return instance ?? (instance = new AdmobAd()); }
	public void LoadBannerAd(BannerAdType type, AdLayout layout) { Debug.Log("AdMob: banner loaded (" + type + ", " + layout + ")"); }
	public void ShowBannerAd() { Debug.Log("AdMob: banner shown"); }
	public void DestroyBannerAd() { Debug.Log("AdMob: banner destroyed"); }
	public void LoadInterstitialAd(bool show) { Debug.Log("AdMob: interstitial loaded"); }
}

public class GoogleAnalytics
{
	public static readonly GoogleAnalytics instance = new GoogleAnalytics();
	public void LogScreen(string title) { Debug.Log("Analytics: screen " + title); }
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
		public override string ToString() { return "Default"; }
	}

	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location) { Debug.Log("Chartboost: interstitial cached (" + location + ")"); }
		public static void showInterstitial(CBLocation location) { Debug.Log("Chartboost: interstitial shown (" + location + ")"); }
	}
}
