// Stand-in for the Android ad plugins ChartBoostAndroid and AdMobAndroid: they record the game's
// calls (as "name(arguments)") and show nothing.
using System.Collections.Generic;

public static class ChartBoostAndroid {
	public static List<string> calls = new List<string>();

	public static void init(string appId, string appSignature) {
		calls.Add("init(" + appId + ", " + appSignature + ")");
	}

	public static void cacheInterstitial(string location) {
		calls.Add("cacheInterstitial(" + (location ?? "null") + ")");
	}

	public static void showInterstitial(string location) {
		calls.Add("showInterstitial(" + (location ?? "null") + ")");
	}
}

public static class AdMobAndroid {
	public static List<string> calls = new List<string>();

	public static void init(string publisherId) {
		calls.Add("init(" + publisherId + ")");
	}
}
