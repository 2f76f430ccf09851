// Stand-in for the Google Mobile Ads script: a request readies the interstitial or the banner; a
// shown interstitial prints and is used up, a shown banner prints and stays.
using UnityEngine;

public static class GoogleMobileAdsScript
{
	public static readonly InterstitialAd interstitial = new InterstitialAd();
	public static readonly BannerView bannerView = new BannerView();

	public static void RequestInterstitial() => interstitial.loaded = true;
	public static void RequestBanner() => bannerView.isLoaded = true;

	public static void ShowInterstitial()
	{
		if (!interstitial.loaded) return;
		interstitial.loaded = false;
		Debug.Log("Google interstitial shown");
	}

	public class InterstitialAd
	{
		internal bool loaded;
		public bool IsLoaded() => loaded;
	}

	public class BannerView
	{
		public bool isLoaded, isShowingBanner;

		public void Show()
		{
			isShowingBanner = true;
			Debug.Log("Google banner shown");
		}
	}
}
