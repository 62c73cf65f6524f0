/*
 * Checks the house-ad components by invoking their buttons and reading what the engine and
 * analytics calls print to the console. The more-games button opens a store search, and the
 * analytics components log a click event with category, action, object name and value 0. The
 * analytics service forwards screen, exception, social and session calls. ScaleWobble is checked
 * after whole seconds of run time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel;
using WelbeVel.HouseAds.Api;
using Xunit;

public class HouseAdsTests : Scene
{
	/// <summary>
	/// Every test runs the player once before clicking, so the components have started before their
	/// buttons are pressed.
	/// </summary>
	static string Click(GameObject button)
	{
		return Printed(() => button.GetComponent<Button>().onClick.Invoke());
	}

	[Fact]
	public void MoreGamesOpensTheStudiosStorePage()
	{
		GameObject button = Make("MoreGames");
		button.AddComponent<MoreGames>();
		Player.Run(0);
		Assert.Contains("Application.OpenURL market://search?q=pub:Sample+Studio", Click(button));
	}

	[Fact]
	public void HouseAdClicksAreLoggedWithTheirCategoryAndAction()
	{
		// Ads makes the WelbeVelManager and GoogleAnalyticsV4 objects that the click events are
		// logged through.
		Ads();
		GameObject more = Make("MoreGamesButton");
		more.AddComponent<MoreGames>();
		more.AddComponent<MoreGamesAnalytics>();
		GameObject banner = Make("BannerButton");
		banner.AddComponent<HouseAdBannerAnalytics>();
		Player.Run(0);
		Assert.Contains("GoogleAnalyticsV4 event: More Games / Click / MoreGamesButton / 0", Click(more));
		Assert.Contains("GoogleAnalyticsV4 event: House Ad - Banner Ad / Click / BannerButton / 0", Click(banner));
	}

	[Fact]
	public void TheAnalyticsServicePassesEveryCallThrough()
	{
		Ads();
		string printed = Printed(() =>
		{
			WelbeVelManager.Analytics.LogScreen("Home");
			WelbeVelManager.Analytics.LogException("lost", true);
			WelbeVelManager.Analytics.LogSocial("network", "share", "dress");
			WelbeVelManager.Analytics.StartSession();
			WelbeVelManager.Analytics.StopSession();
		});
		Assert.Contains("GoogleAnalyticsV4 screen: Home", printed);
		Assert.Contains("GoogleAnalyticsV4 exception: lost / fatal True", printed);
		Assert.Contains("GoogleAnalyticsV4 social: network / share / dress", printed);
		Assert.Contains("GoogleAnalyticsV4 session start", printed);
		Assert.Contains("GoogleAnalyticsV4 session stop", printed);
	}

	[Fact]
	public void ScaleWobblePulsesAroundItsStartScaleOnUnscaledTime()
	{
		ScaleWobble wobble = Make("wobble").AddComponent<ScaleWobble>();
		wobble.startScale = new Vector3(2, 1, 1);
		wobble.pulseScale = 0.1f;
		wobble.speed = (float)Math.PI;
		// With a speed of pi, each axis is 0.1 below its start scale after one second and 0.1
		// above it after two.
		Player.Run(1);
		Assert.Equal(1.9f, wobble.transform.localScale.x, 3);
		Assert.Equal(0.9f, wobble.transform.localScale.y, 3);
		Player.Run(1);
		Assert.Equal(2.1f, wobble.transform.localScale.x, 3);
		Assert.Equal(1.1f, wobble.transform.localScale.z, 3);
	}
}
