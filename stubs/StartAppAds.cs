// Stand-in for the StartApp ads plug-in's component: loadAd makes an interstitial ready, showAd
// prints and uses it up, addBanner shows a banner.
using UnityEngine;

public class StartAppAds : MonoBehaviour
{
	bool adLoaded;
	public bool isShowingBanner;

	public void loadAd() => adLoaded = true;
	public bool isAdLoaded() => adLoaded;

	public void showAd()
	{
		if (!adLoaded) return;
		adLoaded = false;
		Debug.Log("StartApp interstitial shown");
	}

	public void addBanner()
	{
		isShowingBanner = true;
		Debug.Log("StartApp banner shown");
	}
}
