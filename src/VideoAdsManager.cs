using UnityEngine;

/// <summary>
/// Rewarded videos for DressupManager: one is preloaded when this object is enabled (DressupManager
/// switches it off and on) and the next once a video completes.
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
		HeyzapHandler.Instance.PreloadRewardedVideoAd ();
	}

	public void ShowRewardedAd()
	{
		HeyzapHandler.Instance.ShowRewardedVideoAds ();
	}
}
