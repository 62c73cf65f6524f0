/*
 * Logs ad events raised by the HeyzapHandler instance, filtered by a bit-flag mode for each ad
 * type. On enable it caches HeyzapHandler.Instance and attaches one private handler to each of the
 * nineteen handler events. On disable it removes the same handlers, so subscription follows the
 * component's enabled state. Subscription never depends on _debugMode. Each handler reads the mode
 * when its event fires, so a mode change through SetDebugMode or the inspector takes effect at
 * once without re-subscribing.
 */
using System;
using UnityEngine;

public class HeyzapDebugger : MonoBehaviour
{
    /// <summary>
    /// Each base value has its own bit (Interstitial 1, RewardedVideo 2, Banner 4), and the
    /// combined members are bitwise ORs of them. For example, Interstitial_Banner is 1 | 4 = 5 and
    /// All is 7. Any value from 0 to 7 is a valid mix, even without a named member.
    /// </summary>
    [Flags]
    public enum DebugMode
    {
        Off = 0,
        Interstitial = 1 << 0,
        RewardedVideo = 1 << 1,
        Banner = 1 << 2,
        Interstitial_RewardedVideo = Interstitial | RewardedVideo,
        Interstitial_Banner = Interstitial | Banner,
        RewardedVideo_Banner = RewardedVideo | Banner,
        All = Interstitial | RewardedVideo | Banner
    }

    /// <summary>
    /// Looked up once in OnEnable. If no handler had set its instance by then, this stays null and
    /// every register and unregister method returns without doing anything.
    /// </summary>
    private HeyzapHandler _heyzap;

    /// <summary>
    /// Read on every event, so it can change at any time while subscribed. The default, Off (0),
    /// makes every check false and logs nothing.
    /// </summary>
    [SerializeField]
    private DebugMode _debugMode;

    /// <summary>
    /// The instance is fetched only while nothing is cached, so later enables reuse the first
    /// reference. If this runs before any HeyzapHandler's Awake has assigned the instance, nothing
    /// is subscribed until the component is disabled and enabled again.
    /// </summary>
    private void OnEnable()
    {
        if (_heyzap == null)
        {
            _heyzap = HeyzapHandler.Instance;
        }
        RegisterCallbacks();
    }

    /// <summary>
    /// The handler survives scene loads, so without this removal it would keep calling methods on
    /// this component after it is disabled. Removing a delegate that was never added leaves the
    /// field unchanged, so a disable without a prior registration does nothing.
    /// </summary>
    private void OnDisable()
    {
        UnRegisterCallbacks();
    }

    /// <summary>
    /// Replaces the whole mask rather than adding bits. To enable several types, pass a combination
    /// such as DebugMode.Interstitial | DebugMode.Banner.
    /// </summary>
    public void SetDebugMode(DebugMode debugMode) { _debugMode = debugMode; }

    /// <summary>
    /// Masks out bit 1 and compares it with itself, so this is true for any mode containing it. All
    /// (7) &amp; 1 = 1 gives true, while RewardedVideo_Banner (6) &amp; 1 = 0 gives false.
    /// </summary>
    private bool DebugInterstitial(DebugMode debugMode) { return (debugMode & DebugMode.Interstitial) == DebugMode.Interstitial; }

    /// <summary>
    /// Same test on bit 2: Interstitial_RewardedVideo (3) &amp; 2 = 2 gives true.
    /// </summary>
    private bool DebugRewardedVideo(DebugMode debugMode) { return (debugMode & DebugMode.RewardedVideo) == DebugMode.RewardedVideo; }

    /// <summary>
    /// Same test on bit 4: Off (0) &amp; 4 = 0 gives false, as do the other two checks, so Off
    /// silences every handler.
    /// </summary>
    private bool DebugBanner(DebugMode debugMode) { return (debugMode & DebugMode.Banner) == DebugMode.Banner; }
  
    /// <summary>
    /// All three groups are attached whatever the mode is, because filtering happens inside each
    /// handler.
    /// </summary>
    private void RegisterCallbacks()
    {
        RegisterInterstitialAdCallbacks();
        RegisterRewardedVideoAdCallbacks();
        RegisterBannerAdCallbacks();
    }

    private void UnRegisterCallbacks()
    {
        UnRegisterInterstitialAdCallbacks();
        UnRegisterRewardedVideoAdCallbacks();
        UnRegisterBannerAdCallbacks();
    }

    #region Interstitial Callbacks
    /// <summary>
    /// Uses +=, so running this twice without an unregister in between would attach each handler
    /// twice and log each event twice. Pairing it with OnDisable keeps one subscription per
    /// handler.
    /// </summary>
    private void RegisterInterstitialAdCallbacks()
    {
        if (_heyzap == null)
            return;
        
        // Runs whenever registration finds a handler, and ignores _debugMode.
        Debug.Log("Heyzap : "+_heyzap);
        _heyzap.OnInterstitialAdAudioFinished += OnInterstitialAdAudioFinished;
        _heyzap.OnInterstitialAdAudioStarted += OnInterstitialAdAudioStarted;
        _heyzap.OnInterstitialAdAvailable += OnInterstitialAdAvailable;
        _heyzap.OnInterstitialAdFetchFailed += OnInterstitialAdFetchFailed;
        _heyzap.OnInterstitialAdHide += OnInterstitialAdHide;
        _heyzap.OnInterstitialAdShow += OnInterstitialAdShow;
        _heyzap.OnInterstitialAdShowFailed += OnInterstitialAdShowFailed;
    }

    /// <summary>
    /// Must mirror the registration list one for one. An event added above but not removed here
    /// keeps its reference to this component after disable.
    /// </summary>
    private void UnRegisterInterstitialAdCallbacks()
    {
        if (_heyzap == null)
            return;

        _heyzap.OnInterstitialAdAudioFinished -= OnInterstitialAdAudioFinished;
        _heyzap.OnInterstitialAdAudioStarted -= OnInterstitialAdAudioStarted;
        _heyzap.OnInterstitialAdAvailable -= OnInterstitialAdAvailable;
        _heyzap.OnInterstitialAdFetchFailed -= OnInterstitialAdFetchFailed;
        _heyzap.OnInterstitialAdHide -= OnInterstitialAdHide;
        _heyzap.OnInterstitialAdShow -= OnInterstitialAdShow;
        _heyzap.OnInterstitialAdShowFailed -= OnInterstitialAdShowFailed;
    }

    /// <summary>
    /// Every interstitial handler follows this pattern: it logs the tag passed by the handler only
    /// while the Interstitial bit is set, and otherwise ignores the event.
    /// </summary>
    private void OnInterstitialAdAvailable(string adTag)
    {
        if (DebugInterstitial(_debugMode))
        {
            Debug.Log(string.Format("HeyzapDebugger - InterstitialAd Available with tag {0}", adTag));
        }
    }

    private void OnInterstitialAdShow(string adTag)
    {
        if (DebugInterstitial(_debugMode))
        {
            Debug.Log(string.Format("HeyzapDebugger - InterstitialAd Show with tag {0}", adTag));
        }
    }

    private void OnInterstitialAdHide(string adTag)
    {
        if (DebugInterstitial(_debugMode))
        {
            Debug.Log(string.Format("HeyzapDebugger - InterstitialAd Hide with tag {0}", adTag));
        }
    }

    private void OnInterstitialAdShowFailed(string adTag)
    {
        if (DebugInterstitial(_debugMode))
        {
            Debug.Log(string.Format("HeyzapDebugger - InterstitialAd ShowFailed with tag {0}", adTag));
        }
    }

    private void OnInterstitialAdFetchFailed(string adTag)
    {
        if (DebugInterstitial(_debugMode))
        {
            Debug.Log(string.Format("HeyzapDebugger - InterstitialAd FetchFailed with tag {0}", adTag));
        }
    }

    private void OnInterstitialAdAudioStarted(string adTag)
    {
        if (DebugInterstitial(_debugMode))
        {
            Debug.Log(string.Format("HeyzapDebugger - InterstitialAd AudioStarted with tag {0}", adTag));
        }
    }

    private void OnInterstitialAdAudioFinished(string adTag)
    {
        if (DebugInterstitial(_debugMode))
        {
            Debug.Log(string.Format("HeyzapDebugger - InterstitialAd AudioFinished with tag {0}", adTag));
        }
    }
    #endregion

    #region Rewarded Video Callbacks
    /// <summary>
    /// Attaches nine events, two more than for interstitials: ResultComplete and ResultIncomplete,
    /// which the handler raises only for the incentivized result states.
    /// </summary>
    private void RegisterRewardedVideoAdCallbacks()
    {     
        if (_heyzap == null)
            return;

        _heyzap.OnRewardedVideoAdAudioFinished += OnRewardedVideoAdAudioFinished;
        _heyzap.OnRewardedVideoAdAudioStarted += OnRewardedVideoAdAudioStarted;
        _heyzap.OnRewardedVideoAdAvailable += OnRewardedVideoAdAvailable;
        _heyzap.OnRewardedVideoAdFetchFailed += OnRewardedVideoAdFetchFailed;
        _heyzap.OnRewardedVideoAdHide += OnRewardedVideoAdHide;
        _heyzap.OnRewardedVideoAdResultComplete += OnRewardedVideoAdResultComplete;
        _heyzap.OnRewardedVideoAdResultIncomplete += OnRewardedVideoAdResultIncomplete;
        _heyzap.OnRewardedVideoAdShow += OnRewardedVideoAdShow;
        _heyzap.OnRewardedVideoAdShowFailed += OnRewardedVideoAdShowFailed;
    }

    private void UnRegisterRewardedVideoAdCallbacks()
    {
        if (_heyzap == null)
            return;

        _heyzap.OnRewardedVideoAdAudioFinished -= OnRewardedVideoAdAudioFinished;
        _heyzap.OnRewardedVideoAdAudioStarted -= OnRewardedVideoAdAudioStarted;
        _heyzap.OnRewardedVideoAdAvailable -= OnRewardedVideoAdAvailable;
        _heyzap.OnRewardedVideoAdFetchFailed -= OnRewardedVideoAdFetchFailed;
        _heyzap.OnRewardedVideoAdHide -= OnRewardedVideoAdHide;
        _heyzap.OnRewardedVideoAdResultComplete -= OnRewardedVideoAdResultComplete;
        _heyzap.OnRewardedVideoAdResultIncomplete -= OnRewardedVideoAdResultIncomplete;
        _heyzap.OnRewardedVideoAdShow -= OnRewardedVideoAdShow;
        _heyzap.OnRewardedVideoAdShowFailed -= OnRewardedVideoAdShowFailed;
    }

    /// <summary>
    /// Rewarded-video handlers test bit 2 instead of bit 1. For example, mode Interstitial_Banner
    /// (5) drops these logs while still logging interstitials.
    /// </summary>
    private void OnRewardedVideoAdAvailable(string adTag)
    {
        if (DebugRewardedVideo(_debugMode))
        {
            Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd Available with tag {0}", adTag));
        }
    }

    private void OnRewardedVideoAdShow(string adTag)
    {
        if (DebugRewardedVideo(_debugMode))
        {
            Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd Show with tag {0}", adTag));
        }
    }

    private void OnRewardedVideoAdHide(string adTag)
    {
        if (DebugRewardedVideo(_debugMode))
        {
            Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd Hide with tag {0}", adTag));
        }
    }

    private void OnRewardedVideoAdShowFailed(string adTag)
    {
        if (DebugRewardedVideo(_debugMode))
        {
            Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd ShowFailed with tag {0}", adTag));
        }
    }

    private void OnRewardedVideoAdFetchFailed(string adTag)
    {
        if (DebugRewardedVideo(_debugMode))
        {
            Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd FetchFailed with tag {0}", adTag));
        }
    }

    private void OnRewardedVideoAdAudioStarted(string adTag)
    {
        if (DebugRewardedVideo(_debugMode))
        {
            Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd AudioStarted with tag {0}", adTag));
        }
    }

    private void OnRewardedVideoAdAudioFinished(string adTag)
    {
        if (DebugRewardedVideo(_debugMode))
        {
            Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd AudioFinished with tag {0}", adTag));
        }
    }

    /// <summary>
    /// Logged separately from Hide. Whether complete or incomplete arrives depends on the state
    /// string the SDK passes to the handler.
    /// </summary>
    private void OnRewardedVideoAdResultComplete(string adTag)
    {
        if (DebugRewardedVideo(_debugMode))
        {
            Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd ResultComplete with tag {0}", adTag));
        }
    }

    private void OnRewardedVideoAdResultIncomplete(string adTag)
    {
        if (DebugRewardedVideo(_debugMode))
        {
            Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd ResultIncomplete with tag {0}", adTag));
        }
    }
    #endregion

    #region Banner Callbacks
    /// <summary>
    /// Banners have only three events. Banner (4), or any mask containing bit 4, enables their
    /// logs.
    /// </summary>
    private void RegisterBannerAdCallbacks()
    {
        if (_heyzap == null)
            return;

        _heyzap.OnBannerAdError += OnBannerAdError;
        _heyzap.OnBannerAdLeaveApplication += OnBannerAdLeaveApplication;
        _heyzap.OnBannerAdLoaded += OnBannerAdLoaded;
    }

    /// <summary>
    /// Mirrors the three additions above, so the lists must change together.
    /// </summary>
    private void UnRegisterBannerAdCallbacks()
    {
        if (_heyzap == null)
            return;

        _heyzap.OnBannerAdError -= OnBannerAdError;
        _heyzap.OnBannerAdLeaveApplication -= OnBannerAdLeaveApplication;
        _heyzap.OnBannerAdLoaded -= OnBannerAdLoaded;
    }

    /// <summary>
    /// Banner handlers test bit 4 and otherwise follow the same log-or-ignore pattern as the other
    /// handlers.
    /// </summary>
    private void OnBannerAdLoaded(string adTag)
    {
        if (DebugBanner(_debugMode))
        {
            Debug.Log(string.Format("HeyzapDebugger - BannerAd Loaded with tag {0}", adTag));
        }
    }

    private void OnBannerAdError(string adTag)
    {
        if (DebugBanner(_debugMode))
        {
            Debug.Log(string.Format("HeyzapDebugger - BannerAd Error with tag {0}", adTag));
        }
    }

    private void OnBannerAdLeaveApplication(string adTag)
    {
        if (DebugBanner(_debugMode))
        {
            Debug.Log(string.Format("HeyzapDebugger - BannerAd LeaveApplication with tag {0}", adTag));
        }
    }
    #endregion
}
