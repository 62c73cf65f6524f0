// Stand-in for the Unity engine's player loop: the host's side of the stand-in, the one surface
// Unity itself doesn't have. A host registers scenes, runs frames, presses keys, and tests clear it.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Player
	{
		public const int FramesPerSecond = 60;

		internal struct Call
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public int frame;
		}

		internal static double now;
		internal static int frame;
		internal static int loadedLevel = -1;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static readonly List<Call> invokes = new List<Call>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Action> nextFrame = new List<Action>();
		static readonly List<KeyCode> pressed = new List<KeyCode>();
		internal static readonly List<KeyCode> keysDown = new List<KeyCode>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Registers a scene in build order; build creates its objects.</summary>
		public static void AddScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		/// <summary>Runs frames for that many seconds, at least one.</summary>
		public static void Run(float seconds)
		{
			// Time advances exactly 1/60 second per frame, whereas Unity's frame time varies.
			int frames = Math.Max(1, (int)Math.Round(seconds * FramesPerSecond));
			for (int i = 0; i < frames; i++) { Frame(); }
		}

		/// <summary>The key reads as pressed down in the next frame.</summary>
		public static void PressKey(KeyCode key) { pressed.Add(key); }

		/// <summary>Forgets every object, scene, clock, input, saved value and what the SDK stand-ins hold.</summary>
		public static void Clear()
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			scenes.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			nextFrame.Clear();
			pressed.Clear();
			keysDown.Clear();
			now = 0;
			frame = 0;
			loadedLevel = -1;
			Input.mousePosition = Vector3.zero;
			PlayerPrefs.DeleteAll();
			Heyzap.HeyzapAds.Reset();
			GoogleAnalyticsV4.instance = null;
		}

		internal static void NextFrame(Action action) { nextFrame.Add(action); }

		internal static void Load(string name)
		{
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0) { throw new ArgumentException("Scene '" + name + "' is not registered with Player.AddScene"); }
			foreach (GameObject g in objects.ToArray())
			{
				// The old objects are destroyed at once and the new scene is built inside this
				// call, unlike Unity, whose LoadScene completes on the next frame.
				if (g.transform.parent == null && !g.keep) { DestroyNow(g); }
			}
			loadedLevel = index;
			scenes[index].Value();
		}

		static void Frame()
		{
			frame++;
			now = (double)frame / FramesPerSecond;
			keysDown.Clear();
			keysDown.AddRange(pressed);
			pressed.Clear();
			Action[] actions = nextFrame.ToArray();
			nextFrame.Clear();
			foreach (Action a in actions) { a(); }

			foreach (GameObject g in objects.ToArray())
			{
				if (g.activeInHierarchy) { Wake(g, false); }
			}
			List<Component> live = Live();
			foreach (Component c in live)
			{
				if (c.awoken && !c.started && ((MonoBehaviour)c).enabled && c.go.activeInHierarchy && !c.destroyed)
				{
					c.started = true;
					System.Collections.IEnumerator routine = Send(c, "Start") as System.Collections.IEnumerator;
					if (routine != null) { ((MonoBehaviour)c).StartCoroutine(routine); }
				}
			}
			foreach (Component c in live)
			{
				if (c.started && ((MonoBehaviour)c).enabled && c.go.activeInHierarchy && !c.destroyed) { Send(c, "Update"); }
			}

			for (int i = Due(); i >= 0; i = Due())
			{
				Call call = invokes[i];
				invokes.RemoveAt(i);
				if (!call.owner.destroyed) { Send(call.owner, call.method); }
			}
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.done && frame >= co.frame && now >= co.due) { Step(co); }
			}
			coroutines.RemoveAll(co => co.done);

			Object[] dying = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object o in dying) { DestroyNow(o); }
		}

		static List<Component> Live()
		{
			List<Component> list = new List<Component>();
			foreach (GameObject g in objects) { list.AddRange(g.components.FindAll(c => c is MonoBehaviour)); }
			return list;
		}

		// The earliest invoke that is due in this frame, or -1.
		static int Due()
		{
			int best = -1;
			for (int i = 0; i < invokes.Count; i++)
			{
				if (invokes[i].frame <= frame && invokes[i].due <= now && (best < 0 || invokes[i].due < invokes[best].due)) { best = i; }
			}
			return best;
		}

		internal static void Step(Coroutine co)
		{
			if (co.owner.destroyed || !co.owner.go.activeInHierarchy || !co.routine.MoveNext())
			{
				co.done = true;
				return;
			}
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			co.frame = frame + 1;
			co.due = now + (wait == null ? 0 : wait.seconds);
		}

		// Awake for the components not yet awake; OnEnable for those, or for all of them.
		internal static void Wake(GameObject g, bool all)
		{
			foreach (Component c in g.components.ToArray())
			{
				bool fresh = !c.awoken;
				if (fresh) { c.awoken = true; Send(c, "Awake"); }
				if ((fresh || all) && c is Behaviour && ((Behaviour)c).enabled && !c.destroyed && g.activeInHierarchy) { Send(c, "OnEnable"); }
			}
		}

		internal static void Sleep(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
			{
				if (c.awoken && c is Behaviour && ((Behaviour)c).enabled) { Send(c, "OnDisable"); }
			}
		}

		static void DestroyNow(Object o)
		{
			// No OnDestroy message is sent, neither for components nor for GameObjects, unlike
			// Unity, which sends OnDestroy to each destroyed MonoBehaviour.
			if (o.destroyed) { return; }
			Component component = o as Component;
			if (component != null)
			{
				if (component.go.activeInHierarchy && component.awoken && component is Behaviour && ((Behaviour)component).enabled) { Send(component, "OnDisable"); }
				component.destroyed = true;
				component.go.components.Remove(component);
				return;
			}
			GameObject g = (GameObject)o;
			List<GameObject> below = new List<GameObject>();
			g.Collect(below);
			foreach (GameObject d in below)
			{
				if (d.activeInHierarchy) { Sleep(d); }
			}
			g.transform.SetParent(null);
			foreach (GameObject d in below)
			{
				d.destroyed = true;
				d.components.ForEach(c => c.destroyed = true);
				objects.Remove(d);
			}
		}

		/// <summary>Calls a message or invoked method by name, whatever its access.</summary>
		internal static object Send(Component c, string name)
		{
			if (!(c is MonoBehaviour)) { return null; }
			string key = c.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = c.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[key] = m;
			}
			if (m == null) { return null; }
			try
			{
				return m.Invoke(c, null);
			}
			catch (TargetInvocationException e)
			{
				// An exception thrown from a message stops the whole frame here, unlike Unity,
				// which logs it and goes on with the other scripts.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}
}
