using UnityEngine;

/// <summary>
/// Rewarded videos for DressupManager, which switches this object off and on to preload again.
/// </summary>
public class VideoAdsManager : MonoBehaviour {

	public DressupManager dressupMngr;

	void OnEnable()
	{
		HeyzapHandler.Instance.PreloadRewardedVideoAd ();
		HeyzapHandler.Instance.OnRewardedVideoAdAvailable += videoAvailable;
		HeyzapHandler.Instance.OnRewardedVideoAdResultComplete += videoComplete;
	}

	void OnDisable()
	{
		HeyzapHandler.Instance.OnRewardedVideoAdAvailable -= videoAvailable;
		HeyzapHandler.Instance.OnRewardedVideoAdResultComplete -= videoComplete;
	}

	void videoAvailable(string tag)
	{
		dressupMngr.VideoAdAvailable ();
	}

	void videoComplete(string tag)
	{
		dressupMngr.VideoAdComplete ();
	}

	public void ShowRewardedAd()
	{
		HeyzapHandler.Instance.ShowRewardedVideoAds ();
	}
}
