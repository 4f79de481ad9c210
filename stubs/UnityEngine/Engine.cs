// Stand-in for the Unity engine, not Unity's code: time, screen, input, prefs, levels and the
// console, with the few calls the host (example/) makes to run frames. It draws nothing, plays no
// sound and detects no contacts: the host says which two objects touch. Its state is static, as
// the engine is one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		internal const int width = 800;
		public static int height { get { return 600; } }
	}

	public enum KeyCode { LeftControl }

	public struct Touch { public Vector2 position; }

	// Reads the state the host sets.
	public static class Input
	{
		public static int touchCount { get { return Host.touches.Count; } }
		public static Touch GetTouch(int index) { return new Touch { position = Host.touches[index] }; }
		public static bool GetMouseButton(int button) { return button == 0 && Host.mouseHeld; }
		public static Vector3 mousePosition { get { return Host.mousePosition; } }
		public static bool GetKey(KeyCode key) { return Host.keys.Contains(key); }
		public static float GetAxis(string axisName) { return Host.axes.TryGetValue(axisName, out float v) ? v : 0; }
		public static bool GetButtonDown(string buttonName) { return Host.buttonsDown.Contains(buttonName); }
	}

	// Kept in a file in the working folder, so a later launch sees what an earlier one saved; read
	// again as each scene loads.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs = new Dictionary<string, string>();

		internal static void Read()
		{
			prefs.Clear();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
					prefs[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
		}

		static void Write(string key, string value)
		{
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
		}

		// Ints are stored as "i" and their digits, strings as "s" and their text.
		public static int GetInt(string key) { return prefs.TryGetValue(key, out string v) && v[0] == 'i' ? int.Parse(v.Substring(1)) : 0; }
		public static void SetInt(string key, int value) { Write(key, "i" + value); }
		public static string GetString(string key) { return prefs.TryGetValue(key, out string v) && v[0] == 's' ? v.Substring(1) : ""; }
		public static void SetString(string key, string value) { Write(key, "s" + value); }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string loadedLevelName { get; internal set; }
		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) { Host.levelToLoad = name; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// The host's calls: register scene builders, load a scene, run frames, set the input and say
	// which objects touch.
	public static class Host
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static Dictionary<GameObject, float> destroys = new Dictionary<GameObject, float>();
		internal static string levelToLoad;
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static List<Trigger> triggers = new List<Trigger>();

		// B in A's trigger; entered once the enter message is sent.
		class Trigger
		{
			public GameObject a, b;
			public bool entered;
		}

		public static List<Vector2> touches = new List<Vector2>();
		public static bool mouseHeld;
		public static Vector3 mousePosition;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		// Down for the next frame only.
		public static HashSet<string> buttonsDown = new HashSet<string>();

		// The objects of the scene, in the order they were made, inactive ones too.
		public static IEnumerable<GameObject> Objects { get { return scene; } }
		public static bool IsActive(GameObject g) { return g.Live; }

		public static void Register(string name, Action build) { builders[name] = build; }

		public static void Load(string name)
		{
			foreach (GameObject g in scene.ToArray()) g.Kill();
			destroys.Clear();
			triggers.Clear();
			PlayerPrefs.Read();
			Application.loadedLevelName = name;
			builders[name]();
		}

		// A prefab: an object the scene neither runs nor finds until it is instantiated.
		public static void Prefab(GameObject g)
		{
			g.inScene = false;
			scene.Remove(g);
			foreach (Transform child in g.transform.children) Prefab(child.gameObject);
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (GameObject g in scene.ToArray())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
					if (g.Live && !b.awoken) { b.awoken = true; GameObject.Call(b, "Awake", null); }
			foreach (GameObject g in scene.ToArray())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
					if (g.Live && b.enabled && !b.started) { b.started = true; GameObject.Call(b, "Start", null); }
			Each("FixedUpdate");
			foreach (GameObject g in scene.ToArray())
				if (g.Live && g.rigidbody2D != null) g.transform.localPosition += (Vector3)(g.rigidbody2D.velocity * deltaTime);
			foreach (Trigger t in triggers.ToArray())
			{
				Collider2D a = Touching(t.a), b = Touching(t.b);
				if (t.a.destroyed || t.b.destroyed) triggers.Remove(t);
				else if (a != null && b != null)
				{
					string message = t.entered ? "OnTriggerStay2D" : "OnTriggerEnter2D";
					t.entered = true;
					t.a.Send(message, b);
					t.b.Send(message, a);
				}
			}
			Each("Update");
			buttonsDown.Clear();
			foreach (var d in destroys.Where(d => d.Value <= Time.time + 1e-4f).ToArray())
			{
				destroys.Remove(d.Key);
				if (!d.Key.destroyed) d.Key.Kill();
			}
			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				Load(name);
			}
		}

		static void Each(string message)
		{
			foreach (GameObject g in scene.ToArray())
				if (g.Live) g.Send(message, null, true);
		}

		// Only an object with an enabled collider touches.
		static Collider2D Touching(GameObject g)
		{
			return g.Live ? g.GetComponents<Collider2D>().FirstOrDefault(c => c.enabled) : null;
		}

		// A and B collide: each gets OnCollisionEnter2D about the other.
		public static bool Collide(GameObject a, GameObject b)
		{
			Collider2D ca = Touching(a), cb = Touching(b);
			if (ca == null || cb == null) return false;
			Collision2D toA = new Collision2D(cb), toB = new Collision2D(ca);
			a.Send("OnCollisionEnter2D", toA);
			b.Send("OnCollisionEnter2D", toB);
			return true;
		}

		// B enters A's trigger and stays in it, one message each frame, until Leave.
		public static void Enter(GameObject a, GameObject b) { triggers.Add(new Trigger { a = a, b = b }); }

		public static void Leave(GameObject a, GameObject b)
		{
			foreach (Trigger t in triggers.Where(t => t.a == a && t.b == b).ToArray())
			{
				triggers.Remove(t);
				Collider2D ca = Touching(a), cb = Touching(b);
				if (ca != null && cb != null)
				{
					a.Send("OnTriggerExit2D", cb);
					b.Send("OnTriggerExit2D", ca);
				}
			}
		}

		public static void Tap(GameObject g) { g.Send("OnMouseDown"); }
	}
}
