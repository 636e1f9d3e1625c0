// Stand-in for the Unity engine, no engine: objects and components, scene loading, the frame loop
// with its messages, coroutines and Invoke on scaled time, keys, PlayerPrefs and Application. It
// lets the game's scripts build and run here; Engine is the host's side of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public HideFlags hideFlags;
		internal bool destroyed;

		static bool Alive(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			return Alive(a) && Alive(b) ? ReferenceEquals(a, b) : Alive(a) == Alive(b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Gone at the end of the frame, a GameObject with its children.
		public static void Destroy(Object o) { Engine.doomed.Add(o); }
		public static void DestroyImmediate(Object o) { o.destroyed = true; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value)
				Engine.Wake();
			else
				foreach (Engine.Routine r in Engine.routines)
					r.done |= !r.owner.gameObject.activeInHierarchy;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		static IEnumerable<GameObject> Active() { return Engine.objects.Where(o => o.activeInHierarchy).ToArray(); }
		public static GameObject Find(string name) { return Active().FirstOrDefault(o => o.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Active().FirstOrDefault(o => o.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Active().Where(o => o.tag == tag).ToArray(); }

		// Calls the named method on every script of this object, as a UI event does.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				Engine.Call(c, methodName, value == null ? new object[0] : new[] { value });
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine { owner = this, body = routine };
			Engine.routines.Add(r);
			Engine.Step(r);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.routines.Add(new Engine.Routine { owner = this, method = methodName, at = Engine.time + time });
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	public enum HideFlags { None, DontSave }

	public enum KeyCode { None, Escape, R, T }

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time { get { return (float)Engine.time; } }
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Saved values, in memory for the process; a missing key reads 0.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		// The load happens at the end of the frame.
		public static void LoadLevel(string name) { Engine.pending = name; }
		public static void LoadLevel(int index) { Engine.pending = index >= 0 && index < Engine.scenes.Count ? Engine.scenes[index].Key : index.ToString(); }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { Engine.quit = true; }
	}

	// The host's side: scenes by name in build order, loading, frames and keys.
	public static class Engine
	{
		public const float frame = 1f / 60;
		public static bool quit;
		internal static double time;
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Object> doomed = new List<Object>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static string pending;
		static int frameCount;
		static bool building, waking, again;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// A coroutine, or an Invoke when method is set; it runs once time reaches at. A done one runs no
		// more and leaves the list at the end of the frame.
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string method;
			public double at;
			public int frame;
			public bool done;
		}

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		// Every object goes, the scene's builder runs, then Awake. A scene not in the build leaves the
		// current one as it is.
		public static void LoadNow(string name)
		{
			int index = scenes.FindIndex(s => s.Key == name);
			pending = null;
			if (index < 0)
			{
				Console.WriteLine("error: scene " + name + " is not in the build");
				return;
			}
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			Physics.touching.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			Console.WriteLine("Scene " + name);
			building = true;
			try { scenes[Application.loadedLevel].Value(); }
			finally { building = false; }
			Wake();
		}

		// Awake for each script of each active object, in the order they were made.
		internal static void Wake()
		{
			if (building)
				return;
			if (waking)
			{
				again = true;
				return;
			}
			waking = true;
			try
			{
				do
				{
					again = false;
					foreach (GameObject o in objects.ToArray())
						foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
							if (o.activeInHierarchy && !b.awoken)
							{
								b.awoken = true;
								Call(b, "Awake");
							}
				} while (again);
			}
			finally { waking = false; }
		}

		public static GameObject FindAny(string name) { return objects.FirstOrDefault(o => o.name == name); }

		internal static IEnumerable<T> All<T>() where T : Component
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		internal static void Call(object target, string name, params object[] args)
		{
			string key = target.GetType() + "." + name + args.Length;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
			if (m == null)
				return;
			object result = null;
			try { result = m.Invoke(target, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			if (result is IEnumerator && target is MonoBehaviour)
				((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
		}

		// A message to each enabled script of each active object; Start once before the others.
		static void Send(string message)
		{
			foreach (MonoBehaviour b in All<MonoBehaviour>())
				if (b.enabled && b.gameObject.activeInHierarchy && b.started == (message != "Start"))
				{
					b.started = true;
					Call(b, message);
				}
		}

		internal static void Step(Routine r)
		{
			if (r.method != null)
			{
				r.done = true;
				Call(r.owner, r.method);
				return;
			}
			if (!r.body.MoveNext())
			{
				r.done = true;
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.at = time + (wait != null ? wait.seconds : 0);
			r.frame = frameCount + 1;
		}

		// One frame of 1/60 s at Time.timeScale.
		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = frame * Time.timeScale;
			time += Time.deltaTime;
			Send("Start");
			if (Time.timeScale > 0)
			{
				Send("FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			Send("Update");
			foreach (Routine r in routines.ToArray())
				if (!r.done && frameCount >= r.frame && time + 1e-5 >= r.at)
					Step(r);
			Send("OnGUI");
			keys.Clear();
			foreach (Object o in doomed)
			{
				o.destroyed = true;
				Component c = o as Component;
				if (c != null)
					c.gameObject.components.Remove(c);
			}
			doomed.Clear();
			// Parents are made before their children, so one pass takes the children along.
			foreach (GameObject o in objects)
				o.destroyed |= o.transform.parent != null && o.transform.parent.gameObject.destroyed;
			objects.RemoveAll(o => o.destroyed);
			routines.RemoveAll(r => r.done || r.owner.destroyed || r.owner.gameObject.destroyed);
			if (pending != null)
				LoadNow(pending);
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frame); i > 0 && !quit; i--)
				Frame();
		}

		// Presses and releases a key within one frame.
		public static void Press(KeyCode key)
		{
			keys.Add(key);
			Frame();
		}
	}
}
