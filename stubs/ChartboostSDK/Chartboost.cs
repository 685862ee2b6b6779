// Stand-in for the Chartboost ad SDK, which cannot be had here: it logs that an interstitial was
// cached or asked to be shown at a location. No ad is shown.
using UnityEngine;

namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;

		CBLocation (string name) {
			this.name = name;
		}

		public override string ToString () {
			return name;
		}
	}

	public static class Chartboost {
		public static void cacheInterstitial (CBLocation location) {
			Debug.Log("Chartboost: interstitial cached at " + location);
		}

		public static void showInterstitial (CBLocation location) {
			Debug.Log("Chartboost: interstitial shown at " + location + " (no ad here)");
		}
	}
}
