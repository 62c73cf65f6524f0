// Stand-in for the Heyzap ads SDK (namespace Heyzap): no ad network is reached. A fetch answers
// "available" on the next frame, a show reports its states at once, and the switches print a line.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static string PublisherId { get; private set; }

		/// <summary>Set by a test: the next fetch answers "fetch_failed".</summary>
		public static bool FailNextFetch;

		/// <summary>
		/// The options flags are ignored here, whereas the SDK reads them when it starts.
		/// </summary>
		public static void Start(string publisherId, int options)
		{
			PublisherId = publisherId;
			Debug.Log("HeyzapAds.Start " + publisherId);
		}

		public static void ShowMediationTestSuite() { Debug.Log("HeyzapAds.ShowMediationTestSuite"); }
		public static void ShowDebugLogs() { Debug.Log("HeyzapAds.ShowDebugLogs"); }
		public static void HideDebugLogs() { Debug.Log("HeyzapAds.HideDebugLogs"); }
		public static void ShowThirdPartyDebugLogs() { Debug.Log("HeyzapAds.ShowThirdPartyDebugLogs"); }
		public static void HideThirdPartyDebugLogs() { Debug.Log("HeyzapAds.HideThirdPartyDebugLogs"); }
		public static void PauseExpensiveWork() { Debug.Log("HeyzapAds.PauseExpensiveWork"); }
		public static void ResumeExpensiveWork() { Debug.Log("HeyzapAds.ResumeExpensiveWork"); }

		internal static void Reset()
		{
			PublisherId = null;
			FailNextFetch = false;
			HZAd<HZInterstitialAd>.Reset();
			HZAd<HZIncentivizedAd>.Reset();
			HZBannerAd.SetDisplayListener(null);
		}
	}

	public class HZShowOptions
	{
		public string Tag = "default";
	}

	public class HZIncentivizedShowOptions : HZShowOptions { }

	public class HZBannerShowOptions : HZShowOptions
	{
		public enum AdMobSize { Smart }

		public string Position;
		public AdMobSize SelectedAdMobSize;
	}

	/// <summary>One kind of full-screen ad, with the tags fetched and not yet shown.</summary>
	public class HZAd<T>
	{
		static Action<string, string> listener;
		static readonly HashSet<string> ready = new HashSet<string>();

		public static void SetDisplayListener(Action<string, string> displayListener) { listener = displayListener; }

		public static void Fetch() { Fetch("default"); }

		public static void Fetch(string tag)
		{
			string state = HeyzapAds.FailNextFetch ? "fetch_failed" : "available";
			HeyzapAds.FailNextFetch = false;
			Player.NextFrame(() =>
			{
				if (state == "available") { ready.Add(tag); }
				Report(state, tag);
			});
		}

		public static bool IsAvailable() { return IsAvailable("default"); }

		public static bool IsAvailable(string tag) { return ready.Contains(tag); }

		public static void Show() { ShowWithOptions(new HZShowOptions()); }

		public static void ShowWithOptions(HZShowOptions options)
		{
			if (!ready.Remove(options.Tag))
			{
				Report("failed", options.Tag);
				return;
			}
			Report("show", options.Tag);
			if (typeof(T) == typeof(HZIncentivizedAd)) { Report("incentivized_result_complete", options.Tag); }
			Report("hide", options.Tag);
		}

		static void Report(string state, string tag)
		{
			if (listener != null) { listener(state, tag); }
		}

		internal static void Reset()
		{
			listener = null;
			ready.Clear();
		}
	}

	public class HZInterstitialAd : HZAd<HZInterstitialAd> { }

	public class HZIncentivizedAd : HZAd<HZIncentivizedAd> { }

	public static class HZBannerAd
	{
		static Action<string, string> listener;

		public static void SetDisplayListener(Action<string, string> displayListener) { listener = displayListener; }

		public static void ShowWithOptions(HZBannerShowOptions options)
		{
			Debug.Log("HZBannerAd shown at the " + options.Position + " with size " + options.SelectedAdMobSize);
			if (listener != null) { listener("loaded", options.Tag); }
		}

		public static void Hide() { Debug.Log("HZBannerAd.Hide"); }
		public static void Destroy() { Debug.Log("HZBannerAd.Destroy"); }
	}
}
