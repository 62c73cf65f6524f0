// Stand-in for the Unity engine (UnityEngine): value types, the engine's static services, and the
// built-in components the scripts use. Nothing is rendered or heard; each keeps the state it is given.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public static class Time
	{
		public static float time { get { return (float)Player.now; } }
		public static float unscaledTime { get { return (float)Player.now; } }
	}

	public static class Input
	{
		/// <summary>Set by the host, in screen pixels.</summary>
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) { return Player.keysDown.Contains(key); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>From min up to, not including, max.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory, unlike Unity, which saves them to disk between runs.
		/// </summary>
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public static string GetString(string key)
		{
			string value;
			return values.TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void SetString(string key, string value) { values[key] = value; }

		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Player.loadedLevel; } }
		public static string loadedLevelName { get { return Player.loadedLevel < 0 ? string.Empty : Player.scenes[Player.loadedLevel].Key; } }

		public static void LoadLevel(string name) { Player.Load(name); }
		public static void LoadLevel(int index) { Player.Load(Player.scenes[index].Key); }
		public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }
		/// <summary>
		/// Only prints a line, where a Unity player would close.
		/// </summary>
		public static void Quit() { Console.WriteLine("Application.Quit"); }
	}

	/// <summary>A world unit is a screen pixel.</summary>
	public class Camera : Behaviour
	{
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class Animator : Behaviour
	{
		/// <summary>The state last played.</summary>
		public string state { get; private set; }

		public void Play(string stateName) { state = stateName; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { isPlaying = true; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public int particleCount { get; private set; }

		public void Play() { isPlaying = true; }
		/// <summary>
		/// Particles never die here, so the count only grows, unlike Unity, where it falls as
		/// particles reach the end of their lifetime.
		/// </summary>
		public void Emit(int count) { particleCount += count; }
	}

	/// <summary>A blank placeholder of a size in world units.</summary>
	public class Sprite : Object
	{
		public Bounds bounds { get; private set; }

		public Sprite(float width, float height)
		{
			bounds = new Bounds { size = new Vector3(width, height, 0) };
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Destroys what DontDestroyOnLoad did not keep, then builds the scene.</summary>
		public static void LoadScene(string sceneName) { Player.Load(sceneName); }
	}
}
