// Stand-in for the ads plugin: reaches no network and only logs each interstitial request.
using UnityEngine;

public class AdmobAd {

	static AdmobAd instance = new AdmobAd ();

	public static AdmobAd Instance () { return instance; }

	public void LoadInterstitialAd (bool show) {
		Debug.Log ("Ad: interstitial requested");
	}
}
