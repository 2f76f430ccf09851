// Stand-in for the Chartboost SDK: an interstitial or more-apps ad is cached per location when
// asked, and again after each show while auto-cache is on; a show prints and uses the ad up.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;
		CBLocation(string name) => this.name = name;
		public override string ToString() => name;
	}

	public static class Chartboost
	{
		static bool autoCache;
		static readonly HashSet<(string, CBLocation)> cached = new HashSet<(string, CBLocation)>();

		public static void setAutoCacheAds(bool autoCacheAds) => autoCache = autoCacheAds;
		public static void cacheInterstitial(CBLocation location) => cached.Add(("interstitial", location));
		public static void cacheMoreApps(CBLocation location) => cached.Add(("more apps", location));
		public static bool hasInterstitial(CBLocation location) => cached.Contains(("interstitial", location));
		public static bool hasMoreApps(CBLocation location) => cached.Contains(("more apps", location));
		public static void showInterstitial(CBLocation location) => Show("interstitial", location);
		public static void showMoreApps(CBLocation location) => Show("more apps", location);

		static void Show(string kind, CBLocation location)
		{
			if (!cached.Remove((kind, location))) return;
			Debug.Log("Chartboost " + kind + " shown at " + location);
			if (autoCache) cached.Add((kind, location));
		}
	}
}
