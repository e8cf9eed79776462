// Stand-in for Unity Ads, an ad service that is not here: ads are ready once it is initialised,
// and Show only prints that an ad was shown.
using System;

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static bool isInitialized;

		public static void Initialize (string gameId, bool testMode) {
			isInitialized = true;
			Console.WriteLine("Unity Ads initialised: " + gameId);
		}

		public static bool IsReady () { return isInitialized; }

		public static void Show () { Console.WriteLine("Unity ad shown"); }
	}
}
