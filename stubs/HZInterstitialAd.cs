// Stand-in for the ad network's interstitial: it shows no ad and reports that one was asked for.
using UnityEngine;

public static class HZInterstitialAd {
	public static void show (string tag) { Engine.Report("ad interstitial"); }
}
