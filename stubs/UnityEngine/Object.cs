// Stand-in for the Unity engine (UnityEngine), not the engine: objects, components, the
// transform tree and the lifecycle messages, as far as the scripts use them. Player.cs drives it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string _name = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object other) { return ReferenceEquals(this, other); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		internal Object Clone() { return (Object)MemberwiseClone(); }

		/// <summary>Destroys the object at the end of the frame.</summary>
		public static void Destroy(Object obj) { Player.destroyQueue.Add(obj); }

		/// <summary>Keeps the object's root across scene loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			Transform t = target is Component ? ((Component)target).transform : ((GameObject)target).transform;
			while (t.parent != null) { t = t.parent; }
			t.gameObject.keep = true;
		}

		/// <summary>Copies a GameObject with its components and children.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only GameObjects are copied and the rotation is ignored. Unity also accepts a
			// component and copies its object, and it runs Awake on the copy at once; here the
			// copies wake on the next frame.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;
		/// <summary>
		/// Any string is accepted here, unlike Unity, which throws when a tag not defined in the
		/// project is assigned.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			// Every object gets a RectTransform here, unlike Unity, where new GameObject gets a
			// plain Transform.
			transform = new RectTransform();
			Attach(transform);
			Player.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Runs OnEnable or OnDisable below it, and Awake on a first activation.</summary>
		public void SetActive(bool value)
		{
			if (value == active) { return; }
			List<GameObject> below = new List<GameObject>();
			Collect(below);
			List<bool> before = below.ConvertAll(g => g.activeInHierarchy);
			active = value;
			for (int i = 0; i < below.Count; i++)
			{
				if (below[i].activeInHierarchy == before[i]) { continue; }
				if (value) { Player.Wake(below[i], true); }
				else { Player.Sleep(below[i]); }
			}
		}

		internal void Collect(List<GameObject> list)
		{
			list.Add(this);
			foreach (Transform child in transform.children) { child.gameObject.Collect(list); }
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) { if (c is T) { return (T)(object)c; } }
			return default(T);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>Adds the required components first, then runs Reset as the editor does.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (components.Find(c => r.type.IsInstanceOfType(c)) == null) { AddComponent(r.type); }
			}
			// Awake and OnEnable wait for the next Player frame here, unlike Unity, which runs
			// Awake at once when a component is added to an active object.
			Component added = (Component)Activator.CreateInstance(type, true);
			Attach(added);
			// Unity calls Reset only in editor mode, so this call happens where a running Unity
			// player makes none.
			Player.Send(added, "Reset");
			return added;
		}

		void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
			copy.tag = tag;
			copy.active = active;
			RectTransform from = (RectTransform)transform, to = (RectTransform)copy.transform;
			to.localScale = from.localScale;
			to.eulerAngles = from.eulerAngles;
			to.sizeDelta = from.sizeDelta;
			to.anchoredPosition = from.anchoredPosition;
			to.SetParent(parent);
			to.localPosition = from.localPosition;
			foreach (Component c in components)
			{
				if (c is Transform) { continue; }
				Component k = (Component)c.Clone();
				k.awoken = k.started = false;
				copy.Attach(k);
			}
			foreach (Transform child in from.children) { child.gameObject.Copy(to); }
			return copy;
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name)
		{
			return Player.objects.Find(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Player.objects.Find(g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Player.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (value == _enabled) { return; }
				_enabled = value;
				if (awoken && go.activeInHierarchy) { Player.Send(this, value ? "OnEnable" : "OnDisable"); }
			}
		}
	}

	public class Transform : Component
	{
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Transform parent { get { return _parent; } }
		public int childCount { get { return children.Count; } }

		public Vector3 position
		{
			// Parent rotation and scale are ignored: the world position is the plain sum of local
			// positions, unlike Unity.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Keeps the world position.</summary>
		public void SetParent(Transform p)
		{
			Vector3 world = position;
			if (_parent != null) { _parent.children.Remove(this); }
			_parent = p;
			if (p != null) { p.children.Add(this); }
			position = world;
		}

		public void SetAsLastSibling()
		{
			if (_parent == null) { return; }
			_parent.children.Remove(this);
			_parent.children.Add(this);
		}

		public int GetSiblingIndex() { return _parent == null ? 0 : _parent.children.IndexOf(this); }

		public void SetSiblingIndex(int index)
		{
			if (_parent == null) { return; }
			_parent.children.Remove(this);
			_parent.children.Insert(System.Math.Min(index, _parent.children.Count), this);
		}

		public void Rotate(Vector3 eulers) { eulerAngles = eulerAngles + eulers; }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the named method after time seconds.</summary>
		public void Invoke(string methodName, float time)
		{
			Player.invokes.Add(new Player.Call { owner = this, method = methodName, due = Player.now + time, frame = Player.frame + 1 });
		}

		public bool IsInvoking(string methodName)
		{
			return Player.invokes.Exists(c => c.owner == this && c.method == methodName);
		}

		/// <summary>Runs to the first yield now, then on later frames.</summary>
		public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = this, routine = routine };
			Player.coroutines.Add(co);
			Player.Step(co);
			return co;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal System.Collections.IEnumerator routine;
		internal double due;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}
}
