using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty player and fresh shared state, and builds the objects its job
/// uses as a scene would hold them.
/// </summary>
public abstract class Scene
{
	protected Scene()
	{
		Player.Clear();
		commonVar.charNo = commonVar.dressNo = commonVar.pantNo = commonVar.colorNo = commonVar.colorNo2 = commonVar.DressMode = commonVar.lstChar = 0;
		commonVar.chars = new int[] { 8, 0, 0, 0 };
		commonVar.dressSp = new Sprite[2];
	}

	protected static GameObject Make(string name, bool active = true, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		g.SetActive(active);
		if (parent != null)
		{
			g.transform.SetParent(parent.transform);
			g.transform.localPosition = Vector3.zero;
		}
		return g;
	}

	/// <summary>An object with an Image, a CanvasGroup and an Animator, as the screens' UI pieces have.</summary>
	protected static GameObject Ui(string name, bool active = true, GameObject parent = null)
	{
		GameObject g = Make(name, active, parent);
		g.AddComponent<Image>();
		g.AddComponent<CanvasGroup>();
		g.AddComponent<Animator>();
		return g;
	}

	protected static GameObject[] Uis(string name, int count, bool active = false, GameObject parent = null)
	{
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++) { list[i] = Ui(name + i, active, parent); }
		return list;
	}

	protected static Sprite[] Sprites(int count)
	{
		Sprite[] list = new Sprite[count];
		for (int i = 0; i < count; i++) { list[i] = new Sprite(1 + i % 3, 2); }
		return list;
	}

	protected static ParticleSystem Particle(string name)
	{
		GameObject g = Make(name);
		g.AddComponent<Animator>();
		return g.AddComponent<ParticleSystem>();
	}

	protected static GameObject MainCamera()
	{
		GameObject g = Make("Main Camera");
		g.AddComponent<Camera>();
		return g;
	}

	/// <summary>The persistent AudioManager, tagged "Player", as the first scene holds it.</summary>
	protected static AudioManager Audio()
	{
		return Scenes.Audio();
	}

	/// <summary>The first scene's ad handler, started through WelbeVelManager.</summary>
	protected static HeyzapHandler Ads()
	{
		HeyzapHandler handler = Make("HeyzapHandler").AddComponent<HeyzapHandler>();
		GameObject manager = Make("WelbeVelManager");
		manager.AddComponent<WelbeVel.WelbeVelManager>();
		manager.AddComponent<GoogleAnalyticsV4>();
		Player.Run(0);
		return handler;
	}

	/// <summary>Sets a serialized private field, as the inspector does.</summary>
	protected static void Serialize(object target, string field, object value)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			if (f != null) { f.SetValue(target, value); return; }
		}
		throw new ArgumentException(field);
	}

	/// <summary>What the action printed.</summary>
	protected static string Printed(Action action)
	{
		TextWriter before = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(before); }
		return output.ToString();
	}

	protected static void Drag(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
	}
}
