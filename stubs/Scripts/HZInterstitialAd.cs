// Replaces the Heyzap ad plug-in's interstitial: no ad is shown here, the call is logged.
using UnityEngine;

namespace Heyzap {
	public class HZInterstitialAd {
		public static void Show () { Debug.Log ("ad: HZInterstitialAd.Show"); }
	}
}
