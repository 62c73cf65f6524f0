/*
 * Tests the ad handler through the callbacks it raises and the text it prints. Each test builds a
 * handler, calls Listen to hook every public delegate field into the shared fired list, drives
 * frames with Player.Run, and then compares fired, or the string Printed returns, with what it
 * expects. Preloads are checked only after a Player.Run, and a test clears fired when it wants to
 * see only the events that come after that point.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using WelbeVel;
using Xunit;

public class AdsTests : Scene
{
	HeyzapHandler h;
	/// <summary>
	/// xUnit makes a new instance of the class for each test, so every test starts with an empty
	/// list.
	/// </summary>
	readonly List<string> fired = new List<string>();

	// Records every typed callback the handler raises, as "OnInterstitialAdShow:tag".
	void Listen()
	{
		// GetFields with no flags returns the public fields, and every one of them must hold an
		// Action<string>; any other type makes the cast or Delegate.Combine throw.
		foreach (FieldInfo f in typeof(HeyzapHandler).GetFields())
		{
			// The name is copied once here, so each appended lambda records the name of its own
			// field.
			string name = f.Name;
			// Combine keeps any existing subscribers and adds this one after them, so calling
			// Listen twice would record each event twice.
			f.SetValue(h, Delegate.Combine((Delegate)f.GetValue(h), (Action<string>)(tag => fired.Add(name + ":" + tag))));
		}
	}

	[Fact]
	public void InitStartsTheSdkWithItsListenersAndTheChosenSwitches()
	{
		h = Make("HeyzapHandler").AddComponent<HeyzapHandler>();
		Serialize(h, "_showMediationTestSuite", true);
		Serialize(h, "_showInternalDebugLogs", true);
		Make("WelbeVelManager").AddComponent<WelbeVelManager>();
		// The first frame is the one in which the handler starts, so the start-up calls appear in
		// the text captured for that frame.
		string printed = Printed(() => Player.Run(0));
		Assert.Contains("HeyzapAds.Start YOUR_HEYZAP_PUBLISHER_ID", printed);
		Assert.Contains("HeyzapAds.ShowMediationTestSuite", printed);
		Assert.Contains("HeyzapAds.ShowDebugLogs", printed);
		Assert.Contains("HeyzapAds.HideThirdPartyDebugLogs", printed);
		Listen();
		h.PreloadInterstitialAd();
		h.PreloadRewardedVideoAd();
		h.ShowBannerAd(HeyzapHandler.BannerPosition.Bottom);
		Player.Run(0);
		// The banner is listed first even though it was requested last. As the banner test below
		// shows, OnBannerAdLoaded fires inside ShowBannerAd, while the two fetches are answered
		// only during Run(0).
		Assert.Equal(new[] { "OnBannerAdLoaded:default", "OnInterstitialAdAvailable:default", "OnRewardedVideoAdAvailable:default" }, fired);
	}

	/// <summary>
	/// The last row differs from the "loaded" row only in case, and it must raise nothing, so state
	/// matching is case-sensitive.
	/// </summary>
	[Theory]
	[InlineData("InterstitialAdCallback", "available", "OnInterstitialAdAvailable")]
	[InlineData("InterstitialAdCallback", "show", "OnInterstitialAdShow")]
	[InlineData("InterstitialAdCallback", "hide", "OnInterstitialAdHide")]
	[InlineData("InterstitialAdCallback", "failed", "OnInterstitialAdShowFailed")]
	[InlineData("InterstitialAdCallback", "fetch_failed", "OnInterstitialAdFetchFailed")]
	[InlineData("InterstitialAdCallback", "audio_starting", "OnInterstitialAdAudioStarted")]
	[InlineData("InterstitialAdCallback", "audio_finished", "OnInterstitialAdAudioFinished")]
	[InlineData("RewardedVideoAdCallback", "available", "OnRewardedVideoAdAvailable")]
	[InlineData("RewardedVideoAdCallback", "show", "OnRewardedVideoAdShow")]
	[InlineData("RewardedVideoAdCallback", "hide", "OnRewardedVideoAdHide")]
	[InlineData("RewardedVideoAdCallback", "failed", "OnRewardedVideoAdShowFailed")]
	[InlineData("RewardedVideoAdCallback", "fetch_failed", "OnRewardedVideoAdFetchFailed")]
	[InlineData("RewardedVideoAdCallback", "audio_starting", "OnRewardedVideoAdAudioStarted")]
	[InlineData("RewardedVideoAdCallback", "audio_finished", "OnRewardedVideoAdAudioFinished")]
	[InlineData("RewardedVideoAdCallback", "incentivized_result_complete", "OnRewardedVideoAdResultComplete")]
	[InlineData("RewardedVideoAdCallback", "incentivized_result_incomplete", "OnRewardedVideoAdResultIncomplete")]
	[InlineData("BannerAdCallback", "loaded", "OnBannerAdLoaded")]
	[InlineData("BannerAdCallback", "error", "OnBannerAdError")]
	[InlineData("BannerAdCallback", "leave_application", "OnBannerAdLeaveApplication")]
	[InlineData("BannerAdCallback", "Loaded", null)]
	public void EachAdStateRaisesOnlyItsOwnCallback(string listener, string state, string callback)
	{
		h = Ads();
		Listen();
		// The listener methods are found as non-public instance methods, so renaming them or
		// changing their visibility breaks this lookup.
		typeof(HeyzapHandler).GetMethod(listener, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(h, new object[] { state, "level" });
		Assert.Equal(callback == null ? new string[0] : new[] { callback + ":level" }, fired);
	}

	[Fact]
	public void AdsFetchedByThePreloadersShowOnceWithOrWithoutATag()
	{
		h = Ads();
		Listen();
		Make("Preload").AddComponent<PreloadInterstitialAd>();
		Make("Preload").AddComponent<PreloadRewardedVideoAd>();
		// The first frame starts the preloaders and does not yet make the interstitial available.
		// Both ads are available only after the second frame.
		Player.Run(0);
		Assert.False(h.IsInterstitialAvailable());
		Player.Run(0);
		Assert.True(h.IsInterstitialAvailable() && h.IsRewardedVideoAvailable());
		fired.Clear();
		h.ShowInterstitialAd();
		h.ShowInterstitialAd();
		h.ShowRewardedVideoAds();
		// Showing the interstitial a second time gives ShowFailed, because the first show used the
		// fetched ad. A rewarded video runs Show, ResultComplete and then Hide.
		Assert.Equal(new[] { "OnInterstitialAdShow:default", "OnInterstitialAdHide:default", "OnInterstitialAdShowFailed:default",
			"OnRewardedVideoAdShow:default", "OnRewardedVideoAdResultComplete:default", "OnRewardedVideoAdHide:default" }, fired);

		fired.Clear();
		h.ShowRewardedVideoAds();
		h.ShowRewardedVideoAds("bonus");
		// When no rewarded video is loaded, under the default tag or the unfetched "bonus" tag,
		// showing one raises nothing, not even a failed callback.
		Assert.Empty(fired);
		h.PreloadInterstitialAd("level");
		h.PreloadRewardedVideoAd("bonus");
		Player.Run(0);
		Assert.True(h.IsInterstitialAvailable("level") && h.IsRewardedVideoAvailable("bonus"));
		// Tags are kept apart: an interstitial fetched under "level" does not make the default tag
		// available.
		Assert.False(h.IsInterstitialAvailable());
		h.ShowInterstitialAd("level");
		h.ShowRewardedVideoAds("bonus");
		Assert.Contains("OnInterstitialAdShow:level", fired);
		Assert.Contains("OnRewardedVideoAdResultComplete:bonus", fired);

		Assert.Throws<ArgumentNullException>(() => h.ShowInterstitialAd(null));
		Assert.Throws<ArgumentNullException>(() => h.IsInterstitialAvailable(null));
		Assert.Throws<ArgumentNullException>(() => h.ShowRewardedVideoAds(null));
		Assert.Throws<ArgumentNullException>(() => h.IsRewardedVideoAvailable(null));
	}

	[Fact]
	public void AFailedFetchIsReportedAndLeavesNothingToShow()
	{
		h = Ads();
		Listen();
		// The flag is set before the preload, so this fetch is the one reported as failed.
		Heyzap.HeyzapAds.FailNextFetch = true;
		h.PreloadInterstitialAd();
		Player.Run(0);
		Assert.Equal(new[] { "OnInterstitialAdFetchFailed:default" }, fired);
		Assert.False(h.IsInterstitialAvailable());
	}

	[Fact]
	public void WithoutAHandlerThePreloadersDoNothing()
	{
		Make("Preload").AddComponent<PreloadInterstitialAd>();
		Make("Preload").AddComponent<PreloadRewardedVideoAd>();
		// No handler is created here, so the preloaders have no manager advertisement to call, and
		// neither ad type reports anything available.
		Player.Run(0.1f);
		Assert.True(WelbeVelManager.Advertisement == null);
		Assert.False(Heyzap.HZInterstitialAd.IsAvailable() || Heyzap.HZIncentivizedAd.IsAvailable());
	}

	[Fact]
	public void TheBannerShowsHidesAndIsDestroyedAndExpensiveWorkPauses()
	{
		h = Ads();
		Listen();
		string printed = Printed(() =>
		{
			h.ShowBannerAd(HeyzapHandler.BannerPosition.Top, "menu");
			h.HideBannerAd();
			h.DestroyBannerAd();
			h.ExpensiveWork(true);
			h.ExpensiveWork(false);
		});
		// Hiding and destroying the banner and the two ExpensiveWork calls raise no callbacks, so
		// the only entry is the load of the "menu" banner.
		Assert.Equal(new[] { "OnBannerAdLoaded:menu" }, fired);
		Assert.Contains("HZBannerAd shown at the top with size Smart", printed);
		Assert.Contains("HZBannerAd.Hide", printed);
		Assert.Contains("HZBannerAd.Destroy", printed);
		Assert.Contains("HeyzapAds.PauseExpensiveWork", printed);
		Assert.Contains("HeyzapAds.ResumeExpensiveWork", printed);
	}

	[Fact]
	public void TheDebuggerLogsOnlyTheKindsItsModeSelects()
	{
		h = Ads();
		HeyzapDebugger debugger = Make("Debugger").AddComponent<HeyzapDebugger>();
		Serialize(debugger, "_debugMode", HeyzapDebugger.DebugMode.Interstitial_Banner);
		// The debugger gets a frame of its own before the preloads. The second Run inside Printed
		// then answers the fetches, and their Available lines are logged.
		Player.Run(0);
		h.PreloadInterstitialAd();
		h.PreloadRewardedVideoAd();
		string printed = Printed(() =>
		{
			Player.Run(0);
			h.ShowBannerAd(HeyzapHandler.BannerPosition.Top);
		});
		Assert.Contains("HeyzapDebugger - InterstitialAd Available with tag default", printed);
		Assert.Contains("HeyzapDebugger - BannerAd Loaded with tag default", printed);
		// The Interstitial_Banner mode leaves out every rewarded video line, even though a
		// rewarded video was fetched.
		Assert.DoesNotContain("HeyzapDebugger - RewardedVideoAd", printed);

		debugger.SetDebugMode(HeyzapDebugger.DebugMode.RewardedVideo);
		printed = Printed(() => h.ShowRewardedVideoAds());
		Assert.Contains("HeyzapDebugger - RewardedVideoAd ResultComplete with tag default", printed);
		// Once the debugger's object is inactive, nothing more is logged, whatever the mode.
		debugger.gameObject.SetActive(false);
		Assert.DoesNotContain("HeyzapDebugger", Printed(() => h.ShowBannerAd(HeyzapHandler.BannerPosition.Top)));
	}
}
