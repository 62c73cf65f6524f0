/*
 * Adds Menu and Game scenes whose builders each make a marker object, then loads Menu. The switch
 * components and the exit panel are checked against the loaded level name and those markers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneSwitchTests : Scene
{
	GameObject mark;

	public SceneSwitchTests()
	{
		// mark always points at the newest scene's marker, so a reload shows whether the earlier
		// objects were destroyed.
		Player.AddScene("Menu", () => { mark = Make("menuMark"); });
		Player.AddScene("Game", () => { mark = Make("gameMark"); });
		SceneManager.LoadScene("Menu");
	}

	[Fact]
	public void SwitchSceneLoadsTheNamedSceneAfterAThirdOfASecond()
	{
		Make("switch").AddComponent<SwitchScene>().LoadLevel("Game");
		// The named scene loads between 0.25 and 0.35 seconds after the call.
		Player.Run(0.25f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Player.Run(0.1f);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal("gameMark", mark.name);
	}

	[Fact]
	public void SwitchSceneCSClicksThenLoadsLaterOrReloadsAtOnce()
	{
		AudioManager audio = Audio();
		SettingsManager settings = Make("Settings").AddComponent<SettingsManager>();
		settings.btnsMask = Make("mask");
		settings.bgmBtn = Ui("bgm");
		settings.soundBtn = Ui("sound");
		settings.btnSprs = Sprites(4);
		SwitchSceneCS sw = Make("switch").AddComponent<SwitchSceneCS>();
		sw.settingMngr = settings;
		// Lets the audio and settings objects start before the click sound is checked.
		Player.Run(0.4f);
		sw.LoadLevel("Game");
		Assert.True(audio.btnClickSrc.isPlaying);
		Player.Run(0.25f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Player.Run(0.1f);
		Assert.Equal("Game", Application.loadedLevelName);

		GameObject before = mark;
		sw = Make("switch").AddComponent<SwitchSceneCS>();
		sw.settingMngr = settings;
		sw.LoadCurrentScene();
		Assert.Equal("Game", Application.loadedLevelName);
		// Comparing with != uses Unity's overloaded equality, under which a destroyed object
		// equals null. The old marker is gone and the new one exists, so the reload was immediate.
		Assert.False(before != null);
		Assert.True(mark != null);
	}

	[Fact]
	public void EscapeSlidesTheExitPanelInAndItsButtonsSlideItOutOrQuit()
	{
		GameObject g = Make("ExitPanel");
		g.tag = "Exit";
		ExitPanel exit = g.AddComponent<ExitPanel>();
		exit.Panel = g.AddComponent<Animator>();
		Player.Run(0.1f);
		// The animator gets no state until Escape is pressed and a frame runs.
		Assert.Null(exit.Panel.state);
		Player.PressKey(KeyCode.Escape);
		Player.Run(0);
		Assert.Equal("movein", exit.Panel.state);
		exit.QuitPanel();
		Assert.Equal("moveout", exit.Panel.state);
		Assert.Contains("Application.Quit", Printed(exit.ExitApp));
		SceneManager.LoadScene("Game");
		Player.Run(0);
		// The panel survives loading another scene.
		Assert.True(exit != null);
	}
}
