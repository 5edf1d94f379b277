// Stand-in for the Android in-app billing plugin (IABAndroid, IABAndroidEventListener): it records
// the game's calls and sells nothing. Every purchase stays unpaid and no purchase event is ever raised.
using System.Collections.Generic;
using UnityEngine;

public static class IABAndroid {
	public static List<string> calls = new List<string>();

	public static void purchaseProduct(string productId) {
		calls.Add("purchaseProduct(" + productId + ")");
	}

	public static void stopBillingService() {
		calls.Add("stopBillingService()");
	}
}

// The plugin's listener of billing events; there are none to hear.
public class IABAndroidEventListener : MonoBehaviour {
}
