using UnityEngine;
using ChartboostSDK;

/// <summary>
/// The ads shown on each screen: a bottom banner on the selection screens and the HUD, a Chartboost
/// interstitial on pause, and an interstitial before a level is loaded.
/// </summary>
public class AddControllerScript : MonoBehaviour
{
	public static void LevelSelectionAds()
	{
		ShowBanner();
	}

	public static void VehicleSelectionAds()
	{
		ShowBanner();
	}

	public static void hudScriptAdd()
	{
		ShowBanner();
	}

	public static void ShowChartBoost()
	{
		Chartboost.showInterstitial(CBLocation.Default);
	}

	public static void LoadLevelAds(string level)
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
		Application.LoadLevel(level);
	}

	private static void ShowBanner()
	{
		AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.Bottom);
		AdmobAd.Instance().ShowBannerAd();
	}
}
