/*
 * Runs the Splash scene and checks that Home loads between 0.9 and 1.4 seconds. It also checks for
 * exactly one Player-tagged and one Exit-tagged object, that the menu and WelbeVel managers exist
 * and that the advertisement service is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using WelbeVel;
using Xunit;

public class StartTests : Scene
{
	[Fact]
	public void SplashLoadsHomeAfterASecondWithTheManagersOnceAndTheAdsStarted()
	{
		Scenes.Register();
		string printed = Printed(() =>
		{
			SceneManager.LoadScene("Splash");
			Player.Run(0.9f);
			Assert.Equal("Splash", Application.loadedLevelName);
			Player.Run(0.5f);
		});

		Assert.Equal("Home", Application.loadedLevelName);
		Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
		Assert.Single(GameObject.FindGameObjectsWithTag("Exit"));
		Assert.NotNull(GameObject.Find("MenuManager"));
		Assert.NotNull(GameObject.Find("WelbeVelManager"));
		Assert.True(WelbeVelManager.Advertisement != null);
		Assert.Equal("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.PublisherId);
		// Counting printed lines that start with HeyzapAds.Start makes a second ad start fail the
		// test.
		Assert.Single(printed.Split('\n'), line => line.StartsWith("HeyzapAds.Start"));
	}
}
