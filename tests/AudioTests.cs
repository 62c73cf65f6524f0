/*
 * Tests the audio manager and the settings screen that drives it. They check that one persistent
 * copy survives scene loads, that the mute and query calls behave as expected, which sources the
 * play calls use, and the timed open and close of the gear tray.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AudioTests : Scene
{
	[Fact]
	public void OneAudioManagerLivesOnAcrossScenesAndASecondCopyRemovesItself()
	{
		AudioManager first = null;
		Player.AddScene("Splash", () => Audio());
		Player.AddScene("Home", () => { });
		SceneManager.LoadScene("Splash");
		Player.Run(0);
		// Audio() adds the manager during the Splash scene, and the test finds it again by the
		// "Player" tag.
		first = GameObject.FindGameObjectWithTag("Player").GetComponent<AudioManager>();
		SceneManager.LoadScene("Home");
		Player.Run(0);
		Assert.True(first != null);
		SceneManager.LoadScene("Splash");
		Player.Run(0);
		// Loading Splash again makes a second copy. Exactly one object tagged "Player" must
		// remain, and it must be the original.
		Assert.Same(first.gameObject, Assert.Single(GameObject.FindGameObjectsWithTag("Player")));
	}

	[Fact]
	public void MusicAndEffectsMuteApartAndEffectsPlayOnTheirSources()
	{
		AudioManager a = Audio();
		Player.Run(0);
		// Argument 0 only asks, and 1 toggles; the result is true while music is on. Traced:
		// 0→true, 1→false (muted), 0→false, 1→true (unmuted).
		Assert.True(a.BGMControl(0));
		Assert.False(a.BGMControl(1));
		Assert.True(a.bgmSrc.mute);
		Assert.False(a.BGMControl(0));
		Assert.True(a.BGMControl(1));
		Assert.False(a.bgmSrc.mute);

		Assert.False(a.SoundControl(1));
		// Toggling the effects mutes all seven effect sources and leaves the music source as it
		// was.
		Assert.True(a.btnClickSrc.mute && a.settingClickSrc.mute && a.revealSrc.mute && a.particleSrc1.mute && a.particleSrc2.mute && a.specialSrc1.mute && a.specialSrc2.mute);
		Assert.False(a.bgmSrc.mute);
		Assert.True(a.SoundControl(1));
		Assert.False(a.specialSrc2.mute);

		a.PlayBtnClickSnd(1);
		a.PlayAtOnce(2);
		a.PlayParticle1Snd(3);
		a.PlayParticle2Snd(4);
		Assert.True(a.btnClickSrc.isPlaying && a.specialSrc1.isPlaying);
		// The particle calls load the clip at the index they are given, so clips[3] ends up on
		// particleSrc1.
		Assert.Same(a.clips[3], a.particleSrc1.clip);
		Assert.Same(a.clips[4], a.particleSrc2.clip);
		a.StopSounds();
		Assert.False(a.btnClickSrc.isPlaying || a.specialSrc1.isPlaying || a.particleSrc1.isPlaying || a.particleSrc2.isPlaying);
	}

	[Fact]
	public void SettingsShowTheSoundStateAndTheTrayOpensAndClosesWithTheGear()
	{
		AudioManager audio = Audio();
		SettingsManager s = Make("Settings").AddComponent<SettingsManager>();
		s.settingsBtn = Ui("gear");
		s.settingsBtn.AddComponent<Button>();
		s.btnsMask = Ui("mask");
		s.btns = Ui("btns", true, s.btnsMask);
		s.bgmBtn = Ui("bgm");
		s.soundBtn = Ui("sound");
		s.btnSprs = Sprites(4);
		// After 0.2 s the tray mask is already hidden but the button sprites are not set yet. They
		// are set by 0.4 s.
		Player.Run(0.2f);
		Assert.False(s.btnsMask.activeSelf);
		Assert.Null(s.bgmBtn.GetComponent<Image>().sprite);
		Player.Run(0.2f);
		Assert.Same(s.btnSprs[0], s.bgmBtn.GetComponent<Image>().sprite);
		// The btnSprs indices are 0 music on, 1 music off, 2 effects on and 3 effects off.
		Assert.Same(s.btnSprs[2], s.soundBtn.GetComponent<Image>().sprite);
		s.BGMControl(1);
		s.SoundControl(1);
		Assert.Same(s.btnSprs[1], s.bgmBtn.GetComponent<Image>().sprite);
		Assert.Same(s.btnSprs[3], s.soundBtn.GetComponent<Image>().sprite);
		// The settings call passes through to the audio manager's music source.
		Assert.True(audio.bgmSrc.mute);

		s.SettingsControl();
		Assert.True(s.btnsMask.activeSelf);
		Assert.Equal("SettingsAnimIn", s.btns.GetComponent<Animator>().state);
		Assert.False(s.settingsBtn.GetComponent<Button>().enabled);
		Assert.True(audio.settingClickSrc.isPlaying);
		// The gear turns past -100 degrees on z within 0.5 s, and is clickable again by 0.9 s,
		// after which it stops turning.
		Player.Run(0.5f);
		Assert.True(s.settingsBtn.transform.eulerAngles.z < -100);
		Player.Run(0.4f);
		Assert.True(s.settingsBtn.GetComponent<Button>().enabled);
		float turned = s.settingsBtn.transform.eulerAngles.z;
		Player.Run(0.5f);
		Assert.Equal(turned, s.settingsBtn.transform.eulerAngles.z);

		s.SettingsControl();
		Assert.Equal("SettingsAnimOut", s.btns.GetComponent<Animator>().state);
		// Closing plays the out animation and keeps the mask shown until after 0.7 s; it is gone
		// by 0.9 s, and the gear has turned back.
		Player.Run(0.7f);
		Assert.True(s.btnsMask.activeSelf);
		Player.Run(0.2f);
		Assert.False(s.btnsMask.activeSelf);
		Assert.True(s.settingsBtn.transform.eulerAngles.z > turned);
	}
}
