// Replaces the ad plug-in's AdsManager: no ads are shown here, each call is logged.
using UnityEngine;

public class AdsManager {
	static AdsManager shared;

	public static AdsManager SharedObject () {
		if (shared == null)
			shared = new AdsManager ();
		return shared;
	}

	public void ShowBanner () { Debug.Log ("ad: ShowBanner"); }
	public void HideBanner () { Debug.Log ("ad: HideBanner"); }
	public void ShowAdmobInterstitial () { Debug.Log ("ad: ShowAdmobInterstitial"); }
	public void HideAdmobInterstitial () { Debug.Log ("ad: HideAdmobInterstitial"); }
}
