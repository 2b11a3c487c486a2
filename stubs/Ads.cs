// Stand-ins for the two ad SDKs, not the SDKs: they show no ad and only print that one was asked for.
using System;

namespace Chartboost {
	public static class CBBinding {
		public static void init (string appId, string appSignature) {}
		public static void showInterstitial (string location) { Console.WriteLine ("ad: Chartboost interstitial asked for (" + location + "); none shown"); }
	}
}

public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;
	public static void start (string publisherId, int options) {}
}

public static class HZInterstitialAd {
	public static void show (string tag) { Console.WriteLine ("ad: Heyzap interstitial asked for; none shown"); }
}
