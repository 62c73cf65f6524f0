/*
 * Preloads a rewarded video ad at start when an advertisement service exists.
 */
using UnityEngine;
using WelbeVel;

public class PreloadRewardedVideoAd : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (WelbeVelManager.Advertisement != null) {
			WelbeVelManager.Advertisement.PreloadRewardedVideoAd ();
		}
	}
}
