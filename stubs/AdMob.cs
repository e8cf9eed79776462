// Stand-in for the AdMob plug-in, an ad service that is not here: a request makes an interstitial
// ready, and displaying it prints that it was shown and uses it up.
using System;

public class AdMob {
	static bool interstitialReady;

	public static void requestInterstital (string androidId, string iosId) { interstitialReady = true; }

	public static bool isInterstitalReady () { return interstitialReady; }

	public static void displayInterstital () {
		if (!interstitialReady) return;
		interstitialReady = false;
		Console.WriteLine("AdMob interstitial shown");
	}
}
