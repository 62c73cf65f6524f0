/*
 * Preloads an interstitial ad at start, if an advertisement service exists.
 */
using UnityEngine;
using WelbeVel;

public class PreloadInterstitialAd : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (WelbeVelManager.Advertisement != null) {
			WelbeVelManager.Advertisement.PreloadInterstitialAd ();
		}
	}
}
