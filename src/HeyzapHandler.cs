/*
 * Wraps the Heyzap ads SDK in one object that persists across scenes. It starts the SDK, offers
 * fetch, show and availability calls for interstitial, rewarded-video and banner ads, and turns
 * the SDK's string-based display callbacks into one Action field per event. Awake keeps the first
 * instance in a static field and destroys any later copy. Another component must call Init
 * afterwards: Init sets the three display listeners, starts the SDK and applies the inspector
 * debug options. Each callback compares its state string with fixed values and invokes the
 * matching Action, when one is attached, with the ad tag.
 */
using System;
using UnityEngine;
using Heyzap;

public class HeyzapHandler : MonoBehaviour
{
    /// <summary>
    /// Read only in Init, right after the SDK starts.
    /// </summary>
    [SerializeField]
    private bool _showMediationTestSuite;

    /// <summary>
    /// Applied in Init through InternalDebugLogs; changing the field later has no effect unless
    /// that method is called again.
    /// </summary>
    [SerializeField]
    private bool _showInternalDebugLogs;

    /// <summary>
    /// Applied in Init through ThirdPartyDebugLogs, with the same one-time behaviour as the
    /// internal log flag.
    /// </summary>
    [SerializeField]
    private bool _showThirdPartyDebugLogs;

    private const string PublisherID = "YOUR_HEYZAP_PUBLISHER_ID";

    /// <summary>
    /// Null until some HeyzapHandler's Awake has run. Subscribers such as HeyzapDebugger read it
    /// through Instance during their own OnEnable.
    /// </summary>
    private static HeyzapHandler _instance;
    public static HeyzapHandler Instance { get { return _instance; } }

    #region Interstitial Events

    /// <summary>
    /// These are public Action fields rather than events, so outside code can assign or invoke them
    /// directly as well as use += and -=. Each receives the ad tag string forwarded from the SDK
    /// callback.
    /// </summary>
    public Action<string> OnInterstitialAdAvailable;
    public Action<string> OnInterstitialAdShow;
    public Action<string> OnInterstitialAdHide;
    public Action<string> OnInterstitialAdShowFailed;
    public Action<string> OnInterstitialAdFetchFailed;
    public Action<string> OnInterstitialAdAudioStarted;
    public Action<string> OnInterstitialAdAudioFinished;

    #endregion

    #region Banner Events

    public Action<string> OnBannerAdLoaded;
    public Action<string> OnBannerAdError;
    public Action<string> OnBannerAdLeaveApplication;

    #endregion

    #region Rewarded Video Events

    /// <summary>
    /// Rewarded video adds two result fields, raised for the incentivized complete and incomplete
    /// states.
    /// </summary>
    public Action<string> OnRewardedVideoAdAvailable;
    public Action<string> OnRewardedVideoAdShow;
    public Action<string> OnRewardedVideoAdHide;
    public Action<string> OnRewardedVideoAdShowFailed;
    public Action<string> OnRewardedVideoAdFetchFailed;
    public Action<string> OnRewardedVideoAdAudioStarted;
    public Action<string> OnRewardedVideoAdAudioFinished;
    public Action<string> OnRewardedVideoAdResultComplete;
    public Action<string> OnRewardedVideoAdResultIncomplete;

    #endregion

    /// <summary>
    /// ShowBannerAd turns these into the SDK's "top" or "bottom" position strings.
    /// </summary>
    public enum BannerPosition
    {
        Top, Bottom
    };

    /// <summary>
    /// Nothing in this class calls Init, so it must be called once by other code after Awake. The
    /// order is: listeners first, then HeyzapAds.Start, then the optional test suite, then both log
    /// settings from the serialized flags.
    /// </summary>
    public void Init()
    {
        Heyzap.HZInterstitialAd.SetDisplayListener(InterstitialAdCallback);
        Heyzap.HZIncentivizedAd.SetDisplayListener(RewardedVideoAdCallback);
        Heyzap.HZBannerAd.SetDisplayListener(BannerAdCallback);
        HeyzapAds.Start(PublisherID, 0);

        if (_showMediationTestSuite)
        {
            HeyzapAds.ShowMediationTestSuite();
        }

        InternalDebugLogs(_showInternalDebugLogs);
        ThirdPartyDebugLogs(_showThirdPartyDebugLogs);
    }

    /// <summary>
    /// Maps the flag onto the SDK's paired show and hide calls, so the same method turns logging on
    /// or off at runtime.
    /// </summary>
    public void InternalDebugLogs(bool isEnabled)
    {
        if (isEnabled)
        {
            HeyzapAds.ShowDebugLogs();
        }
        else
        {
            HeyzapAds.HideDebugLogs();
        }
    }

    public void ThirdPartyDebugLogs(bool isEnabled)
    {
        if (isEnabled)
        {
            HeyzapAds.ShowThirdPartyDebugLogs();
        }
        else
        {
            HeyzapAds.HideThirdPartyDebugLogs();
        }
    }

    /// <summary>
    /// Pause expensive operations in the Heyzap SDK.
    /// </summary>
    /// <param name="isPaused">Flag</param>
    public void ExpensiveWork(bool isPaused)
    {
        // No state is tracked here, so repeated identical calls go straight to the SDK.
        if (isPaused)
        {
            HeyzapAds.PauseExpensiveWork();
        }
        else
        {
            HeyzapAds.ResumeExpensiveWork();
        }
    }

    #region InterstitialAd Functions

    public void PreloadInterstitialAd()
    {
        HZInterstitialAd.Fetch();
    }

    /// <summary>
    /// Passes the tag on without the null check that the tagged show and availability methods
    /// perform.
    /// </summary>
    public void PreloadInterstitialAd(string tag)
    {
        HZInterstitialAd.Fetch(tag);
    }

    /// <summary>
    /// Shows without an availability check, unlike ShowRewardedVideoAds; callers can check
    /// IsInterstitialAvailable first.
    /// </summary>
    public void ShowInterstitialAd()
    {
        HZInterstitialAd.Show();
    }

    public void ShowInterstitialAd(string tag)
    {
        // Rejects a null tag before anything reaches the SDK.
        if (tag == null)
            throw new ArgumentNullException("tag");

        HZIncentivizedShowOptions options = new HZIncentivizedShowOptions();
        options.Tag = tag;

        HZInterstitialAd.ShowWithOptions(options);
    }

    public bool IsInterstitialAvailable()
    {
        return HZInterstitialAd.IsAvailable();
    }

    public bool IsInterstitialAvailable(string tag)
    {
        if (tag == null)
            throw new ArgumentNullException("tag");

        return HZInterstitialAd.IsAvailable(tag);
    }

    #endregion

    #region BannerAd Functions

    public void ShowBannerAd(BannerPosition position, string tag = null)
    {
        HZBannerShowOptions options = new HZBannerShowOptions();
        // Any position other than Top becomes "bottom". The AdMob size is always Smart.
        options.Position = position == BannerPosition.Top ? "top" : "bottom";
        options.SelectedAdMobSize = Heyzap.HZBannerShowOptions.AdMobSize.Smart;

        // A null tag leaves the options' Tag unset, so one call serves both tagged and untagged
        // banners.
        if (tag != null)
            options.Tag = tag;

        Heyzap.HZBannerAd.ShowWithOptions(options);
    }

    public void HideBannerAd()
    {
        HZBannerAd.Hide();
    }

    public void DestroyBannerAd()
    {
        HZBannerAd.Destroy();
    }

    #endregion

    #region RewardedVideoAd Functions

    public void PreloadRewardedVideoAd()
    {
        HZIncentivizedAd.Fetch();
    }

    public void PreloadRewardedVideoAd(string tag)
    {
        HZIncentivizedAd.Fetch(tag);
    }

    /// <summary>
    /// Does nothing when no video is available and returns no result, so whether a video played
    /// shows only through the Show event.
    /// </summary>
    public void ShowRewardedVideoAds()
    {
        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();
        }
    }

    /// <summary>
    /// Validates the tag, builds the options, and shows only when a video for that tag is
    /// available; otherwise it returns without raising any event.
    /// </summary>
    public void ShowRewardedVideoAds(string tag)
    {
        if (tag == null)
            throw new ArgumentNullException("tag");

        HZIncentivizedShowOptions options = new HZIncentivizedShowOptions();
        options.Tag = tag;

        if (HZIncentivizedAd.IsAvailable(tag))
        {
            HZIncentivizedAd.ShowWithOptions(options);
        }
    }

    public bool IsRewardedVideoAvailable()
    {
        return HZIncentivizedAd.IsAvailable();
    }

    public bool IsRewardedVideoAvailable(string tag)
    {
        if (tag == null)
            throw new ArgumentNullException("tag");

        return HZIncentivizedAd.IsAvailable(tag);
    }

    #endregion

    #region Setup Functions

    private void Awake()
    {
        // A later copy, for example from reloading the scene that contains it, destroys its whole
        // GameObject and returns before overwriting _instance.
        if (Instance != null)
        {
            Destroy(this.gameObject);
            return;
        }

        _instance = this;
        DontDestroyOnLoad(this);
    }

    #endregion

    #region Ad Callbacks

    /// <summary>
    /// The blocks are separate ifs rather than else-ifs, but one state string can equal at most one
    /// value, so at most one Action fires. string.Equals is ordinal and case-sensitive, so an
    /// unrecognized state is only logged.
    /// </summary>
    private void BannerAdCallback(string adState, string adTag)
    {
        Debug.Log("BannerAdCallback AdState : " + adState + " - AdTag : " + adTag);

        if (adState.Equals("loaded"))
        {
            if (OnBannerAdLoaded != null) OnBannerAdLoaded(adTag);
        }

        if (adState.Equals("error"))
        {
            if (OnBannerAdError != null) OnBannerAdError(adTag);
        }

        if (adState.Equals("leave_application"))
        {
            if (OnBannerAdLeaveApplication != null) OnBannerAdLeaveApplication(adTag);
        }
    }

    /// <summary>
    /// Maps seven SDK states onto the interstitial Actions: "failed" is forwarded as ShowFailed and
    /// "audio_starting" as AudioStarted. The log line runs on every callback, whatever
    /// HeyzapDebugger's mode is.
    /// </summary>
    private void InterstitialAdCallback(string adState, string adTag)
    {
        Debug.Log("InterstitialAdCallback AdState : " + adState + " - AdTag : " + adTag);

        if (adState.Equals("show"))
        {
            if (OnInterstitialAdShow != null) OnInterstitialAdShow(adTag);
        }

        if (adState.Equals("available"))
        {
            if (OnInterstitialAdAvailable != null) OnInterstitialAdAvailable(adTag);
        }

        if (adState.Equals("hide"))
        {
            if (OnInterstitialAdHide != null) OnInterstitialAdHide(adTag);
        }

        if (adState.Equals("failed"))
        {
            if (OnInterstitialAdShowFailed != null) OnInterstitialAdShowFailed(adTag);
        }

        if (adState.Equals("fetch_failed"))
        {
            if (OnInterstitialAdFetchFailed != null) OnInterstitialAdFetchFailed(adTag);
        }

        if (adState.Equals("audio_starting"))
        {
            if (OnInterstitialAdAudioStarted != null) OnInterstitialAdAudioStarted(adTag);
        }

        if (adState.Equals("audio_finished"))
        {
            if (OnInterstitialAdAudioFinished != null) OnInterstitialAdAudioFinished(adTag);
        }
    }

    /// <summary>
    /// Uses the same seven mappings as the interstitial callback plus the two incentivized result
    /// states. For example, state "incentivized_result_complete" with tag "level1" invokes
    /// OnRewardedVideoAdResultComplete("level1").
    /// </summary>
    private void RewardedVideoAdCallback(string adState, string adTag)
    {
        Debug.Log("RewardedVideoAdCallback AdState : " + adState + " - AdTag : " + adTag);

        if (adState.Equals("show"))
        {
            if (OnRewardedVideoAdShow != null) OnRewardedVideoAdShow(adTag);
        }

        if (adState.Equals("available"))
        {
            if (OnRewardedVideoAdAvailable != null) OnRewardedVideoAdAvailable(adTag);
        }

        if (adState.Equals("hide"))
        {
            if (OnRewardedVideoAdHide != null) OnRewardedVideoAdHide(adTag);
        }

        if (adState.Equals("failed"))
        {
            if (OnRewardedVideoAdShowFailed != null) OnRewardedVideoAdShowFailed(adTag);
        }

        if (adState.Equals("fetch_failed"))
        {
            if (OnRewardedVideoAdFetchFailed != null) OnRewardedVideoAdFetchFailed(adTag);
        }

        if (adState.Equals("audio_starting"))
        {
        if (OnRewardedVideoAdAudioStarted != null) OnRewardedVideoAdAudioStarted(adTag);
        }

        if (adState.Equals("audio_finished"))
        {
            if (OnRewardedVideoAdAudioFinished != null) OnRewardedVideoAdAudioFinished(adTag);
        }

        if (adState.Equals("incentivized_result_complete"))
        {
            if (OnRewardedVideoAdResultComplete != null) OnRewardedVideoAdResultComplete(adTag);
        }

        if (adState.Equals("incentivized_result_incomplete"))
        {
            if (OnRewardedVideoAdResultIncomplete != null) OnRewardedVideoAdResultIncomplete(adTag);
        }
    }

    #endregion
}
