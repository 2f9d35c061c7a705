// Stand-in for the Unity engine's object model and player loop: plain, no rendering, physics or
// serialisation. Scenes are built by the host through Engine.scenes; Engine.Frame runs one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Only a GameObject can be copied here, and Awake runs on every copied script even on
		/// inactive objects, unlike Unity, which also clones components and defers Awake until the
		/// object is active.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			GameObject copy = Engine.Copy ((GameObject)original, null);
			foreach (MonoBehaviour m in copy.GetComponentsInChildren<MonoBehaviour> ())
				m.Call ("Awake");
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			(c as MonoBehaviour)?.Call ("Awake");
			return c;
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return null;
		}

		/// <summary>
		/// Inactive children are included, unlike Unity's GetComponentsInChildren without
		/// includeInactive, which skips them.
		/// </summary>
		public T[] GetComponentsInChildren<T> () where T : class
		{
			List<T> found = new List<T> ();
			Collect (found);
			return found.ToArray ();
		}

		void Collect<T> (List<T> found) where T : class
		{
			foreach (Component c in components)
				if (c is T t) found.Add (t);
			foreach (Transform child in transform.children)
				child.gameObject.Collect (found);
		}

		public T GetComponentInChildren<T> () where T : class
		{
			T[] all = GetComponentsInChildren<T> ();
			return all.Length > 0 ? all [0] : null;
		}

		/// <summary>
		/// A missing receiver is skipped silently, unlike Unity, which logs an error by default.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToArray ())
				(c as MonoBehaviour)?.Call (methodName, value);
		}

		/// <summary>
		/// Inactive objects are found too, unlike Unity's GameObject.Find, which returns only
		/// active ones.
		/// </summary>
		public static GameObject Find (string name) => Engine.objects.Find (o => o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () where T : class => gameObject.GetComponent<T> ();

		internal virtual Component Copy () => (Component)MemberwiseClone ();
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent { get => parentTransform; set => SetParent (value); }

		public void SetParent (Transform value)
		{
			parentTransform?.children.Remove (this);
			parentTransform = value;
			value?.children.Add (this);
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal void Call (string method, params object[] args)
		{
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (this, m.GetParameters ().Length == 0 ? null : args);
		}

		public void StartCoroutine (IEnumerator routine) { Engine.Run (new Engine.Routine { body = routine }); }

		public static void print (object message) { Debug.Log (message); }
	}

	/// <summary>The host's side of the player loop.</summary>
	public static class Engine
	{
		internal class Routine
		{
			public IEnumerator body;
			public float until;
			public int frame;
		}

		/// <summary>Game time a frame adds to Time.time.</summary>
		public static float step = 0.1f;
		/// <summary>Builds the objects of each scene, by name.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;
		internal static string pendingLevel;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static int frameCount;

		/// <summary>Drops the running scene, its objects and coroutines, and builds the named one.</summary>
		public static void Load (string level)
		{
			objects.Clear ();
			routines.Clear ();
			pendingLevel = null;
			Application.loadedLevelName = level;
			Debug.Log ("Scene " + level);
			scenes [level] ();
		}

		/// <summary>Takes a built object and its children out of the scene, to serve as a prefab.</summary>
		public static GameObject Prefab (GameObject root)
		{
			foreach (Transform t in root.GetComponentsInChildren<Transform> ())
				objects.Remove (t.gameObject);
			return root;
		}

		/// <summary>Holds the key down during the next frame.</summary>
		public static void Press (KeyCode key) { keys.Add (key); }

		public static void Frames (int count)
		{
			for (int i = 0; i < count && !quit; i++)
				Frame ();
		}

		public static void Frame ()
		{
			frameCount++;
			Time.time += step;
			List<MonoBehaviour> live = new List<MonoBehaviour> ();
			foreach (GameObject o in objects.ToArray ())
				if (o.activeInHierarchy)
					foreach (Component c in o.components.ToArray ())
						if (c is MonoBehaviour m) live.Add (m);
			foreach (MonoBehaviour m in live)
				if (!m.started) { m.started = true; m.Call ("Start"); }
			foreach (MonoBehaviour m in live)
				m.Call ("Update");
			foreach (Routine r in routines.ToArray ())
				if (r.frame < frameCount && Time.time >= r.until)
					Run (r);
			keys.Clear ();
			if (pendingLevel != null)
				Load (pendingLevel);
		}

		internal static void Run (Routine r)
		{
			routines.Remove (r);
			if (!r.body.MoveNext ())
				return;
			r.frame = frameCount;
			r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			routines.Add (r);
		}

		internal static GameObject Copy (GameObject original, Transform parent)
		{
			GameObject copy = new GameObject (parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag };
			copy.SetActive (original.activeSelf);
			copy.transform.localScale = original.transform.localScale;
			copy.transform.SetParent (parent);
			foreach (Component c in original.components)
				if (!(c is Transform)) {
					// Components are shallow copies: fields that refer to objects inside the
					// original keep pointing there, unlike Unity, which remaps them onto the copy.
					Component k = c.Copy ();
					k.gameObject = copy;
					copy.components.Add (k);
				}
			foreach (Transform child in original.transform.children)
				Copy (child.gameObject, copy.transform);
			return copy;
		}
	}
}
