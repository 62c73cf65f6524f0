using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using WelbeVel;
using WelbeVel.HouseAds.Api;

/// <summary>
/// The host's part: builds the first two scenes in code, loads Splash, runs it and tells what the
/// scripts did.
/// </summary>
public static class Program
{
	public static void Main()
	{
		// Has to come before loading, because loading a scene name that was never registered
		// throws ArgumentException.
		Scenes.Register();
		SceneManager.LoadScene("Splash");
		// At 60 frames per second this is 300 frames, and Awake, Start, Update, invokes and
		// coroutines all run inside them.
		Player.Run(5);
		Player.PressKey(KeyCode.Escape);
		// Run(0) still runs one frame, because Run always runs at least one. That frame is the one
		// in which GetKeyDown(Escape) reads true for the key queued just above.
		Player.Run(0);

		Console.WriteLine("Scene loaded: " + Application.loadedLevelName);
		Console.WriteLine("Character order: " + string.Join(",", commonVar.chars) + "; brought in: " + commonVar.charNo);
		Console.WriteLine("BoyDress: " + PlayerPrefs.GetString("BoyDress") + "; GirlDress: " + PlayerPrefs.GetString("GirlDress"));
		// Reads Scenes.menu, so Home must have been built by now; if it never was, menu is null
		// and this line throws.
		Console.WriteLine("Dream shown: " + Scenes.menu.dream.activeSelf + "; next button shown: " + Scenes.menu.nextBtn.activeSelf);
		// FindGameObjectWithTag returns only an active object, so this needs the exit panel to
		// still exist and be active at this point.
		Console.WriteLine("Exit panel: " + GameObject.FindGameObjectWithTag("Exit").GetComponent<Animator>().state);
	}
}

/// <summary>
/// The scenes as the game holds them: Splash with the objects that live on, then Home.
/// </summary>
public static class Scenes
{
	/// <summary>The menu of the Home scene last built.</summary>
	public static MenuManager menu;

	public static void Register()
	{
		Player.AddScene("Splash", Splash);
		Player.AddScene("Home", Home);
	}

	static void Splash()
	{
		Audio().bgmSrc.Play();

		new GameObject("HeyzapHandler").AddComponent<HeyzapHandler>();
		// WelbeVelManager's Awake calls DontDestroyOnLoad on this object, so it and the
		// GoogleAnalyticsV4 on it survive the load of Home. Root objects without such a call are
		// destroyed by that load.
		GameObject manager = new GameObject("WelbeVelManager");
		manager.AddComponent<WelbeVelManager>();
		manager.AddComponent<GoogleAnalyticsV4>();

		GameObject exit = new GameObject("ExitPanel");
		exit.tag = "Exit";
		// The ExitPanel's Panel is the Animator on its own object, and Main later reaches that
		// Animator's state through the Exit tag.
		exit.AddComponent<ExitPanel>().Panel = exit.AddComponent<Animator>();

		new GameObject("SceneSwitch").AddComponent<AutomaticSceneSwitch>();
	}

	/// <summary>The AudioManager tagged "Player", with its sources and clips.</summary>
	public static AudioManager Audio()
	{
		GameObject audio = new GameObject("AudioManager");
		// Each call makes a new object, so calling Audio twice leaves two objects tagged Player.
		audio.tag = "Player";
		AudioManager audioMngr = audio.AddComponent<AudioManager>();
		audioMngr.bgmSrc = audio.AddComponent<AudioSource>();
		audioMngr.btnClickSrc = audio.AddComponent<AudioSource>();
		audioMngr.settingClickSrc = audio.AddComponent<AudioSource>();
		audioMngr.revealSrc = audio.AddComponent<AudioSource>();
		audioMngr.particleSrc1 = audio.AddComponent<AudioSource>();
		audioMngr.particleSrc2 = audio.AddComponent<AudioSource>();
		audioMngr.specialSrc1 = audio.AddComponent<AudioSource>();
		audioMngr.specialSrc2 = audio.AddComponent<AudioSource>();
		audioMngr.clips = new AudioClip[9];
		audioMngr.btnClickClips = new AudioClip[2];
		// The arrays are filled with placeholder clips named clip0 to clip8 and click0 to click1,
		// so no slot in either array is null.
		for (int i = 0; i < audioMngr.clips.Length; i++) { audioMngr.clips[i] = new AudioClip("clip" + i); }
		for (int i = 0; i < audioMngr.btnClickClips.Length; i++) { audioMngr.btnClickClips[i] = new AudioClip("click" + i); }
		return audioMngr;
	}

	static void Home()
	{
		menu = new GameObject("MenuManager").AddComponent<MenuManager>();
		menu.eye1 = Animated("eye1");
		menu.eyeG1 = Animated("eyeG1");
		menu.character = new GameObject("character");
		menu.character.transform.position = new Vector3(-800, 0, 0);
		menu.charInPos = new GameObject("charInPos");
		// dream starts inactive, so its dreamI children stay inactive in the hierarchy even if one
		// of them is activated on its own.
		menu.dream = Hidden("dream");
		menu.nextBtn = Hidden("nextBtn");
		menu.chars = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			menu.chars[i] = Hidden("char" + i);
			// SetParent keeps the world position: each char starts at world x 0 and the parent
			// sits at x -800, so its local x becomes 800.
			menu.chars[i].transform.SetParent(menu.character.transform);
		}
		menu.dreamI = new GameObject[] { Hidden("dreamI0"), Hidden("dreamI1") };
		menu.dreamI[0].transform.SetParent(menu.dream.transform);
		menu.dreamI[1].transform.SetParent(menu.dream.transform);
		// Starts as four zeros.
		menu.curCharOrder = new int[4];
	}

	static GameObject Animated(string name)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<Animator>();
		return g;
	}

	/// <summary>
	/// The object is deactivated before any frame has run, so its components see no Awake and no
	/// OnDisable until it is activated.
	/// </summary>
	static GameObject Hidden(string name)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}
}
