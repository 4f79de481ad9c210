// The start: does Unity's part for the game's scripts. It registers the scenes, loads the splash
// (or the scene named by the first argument), then reads typed commands, one a line, until the
// input ends. The scripts' own log lines are its output.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Scenes are registered before the first Load, because Load runs the builder stored under the
	/// name and throws on a name it does not hold. That call sits outside Run's catch, so a bad
	/// first argument ends the program. Loading only builds the objects: Awake and Start wait for
	/// the first "frames" command.
	/// </summary>
	public static void Main(string[] args)
	{
		Scenes.Register();
		Host.Load(args.Length > 0 ? args[0] : "splash");
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>
	/// Invariant culture, so a number is written with a dot, as in "0.5", on any machine.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// NAME, or NAME#N for the N-th object of that name, inactive ones counted.
	public static GameObject Find(string spec)
	{
		// Example: "Bulle#2" gives n = 2, so the first object named Bulle is skipped and the
		// second, in order of creation, is returned. Prefabs are out of Host.Objects and are never
		// found.
		string[] parts = spec.Split('#');
		int n = parts.Length > 1 ? int.Parse(parts[1]) : 1;
		GameObject found = Host.Objects.Where(g => g.name == parts[0]).Skip(n - 1).FirstOrDefault();
		if (found == null) throw new ArgumentException("no object " + spec);
		return found;
	}

	public static void Run(string line)
	{
		// Repeated spaces give no empty words, and a blank line does nothing.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// Any failure, such as a missing word, a bad number, an unknown key name or object, is
		// printed as "can't: ..." and the loop reads the next line.
		try
		{
			switch (w[0])
			{
				case "frames":
					// Each frame lasts 1/60 s, so "frames 30" moves Time.time on by 0.5.
					for (int i = int.Parse(w[1]); i > 0; i--) Host.Frame(1f / 60);
					break;
				case "mouse":
					// The button stays held, at this screen position in pixels, until "release".
					Host.mouseHeld = true;
					Host.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
					break;
				case "touch":
					// A new touch replaces the old one, so at most one finger is down.
					Host.touches.Clear();
					Host.touches.Add(new Vector2(Number(w[1]), Number(w[2])));
					break;
				case "release":
					Host.mouseHeld = false;
					Host.touches.Clear();
					break;
				case "key": Host.keys.Add(Enum.Parse<KeyCode>(w[1])); break;
				case "unkey": Host.keys.Remove(Enum.Parse<KeyCode>(w[1])); break;
				case "axis": Host.axes[w[1]] = Number(w[2]); break;
				// Frame clears buttonsDown after Update, so a press is seen for one frame only.
				case "press": Host.buttonsDown.Add(w[1]); break;
				// The optional fourth word is passed as an int argument; without it the method is
				// called with no arguments.
				case "click": Click(Find(w[1]), w[2], w.Length > 3 ? new object[] { int.Parse(w[3]) } : null); break;
				case "tap": Host.Tap(Find(w[1])); break;
				case "hit":
					if (!Host.Collide(Find(w[1]), Find(w[2]))) Console.WriteLine("no contact: both need an active object with an enabled collider");
					break;
				// The enter message goes out on the next frame that both colliders are live, and
				// the stay message on each frame after that.
				case "near": Host.Enter(Find(w[1]), Find(w[2])); break;
				case "leave": Host.Leave(Find(w[1]), Find(w[2])); break;
				case "show":
					if (w.Length > 1) Show(Find(w[1]));
					else Show();
					break;
				default: Console.WriteLine("unknown command " + w[0]); break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("can't: " + e.Message);
		}
	}

	// What a UI button's OnClick does: calls that public method of the object's script.
	static void Click(GameObject g, string method, object[] args)
	{
		// Components are tried in the order they were added, and only the first script that
		// declares the public method runs. DeclaredOnly leaves out methods a script inherits. An
		// exception from inside the method is printed here; a wrong argument count or an ambiguous
		// overload throws out to Run.
		foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (m == null) continue;
			try { m.Invoke(b, args); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.GetType().Name + " in " + b.GetType().Name + "." + method + ": " + e.InnerException.Message); }
			return;
		}
		throw new ArgumentException(g.name + " has no script with a public " + method);
	}

	/// <summary>
	/// Gives the name as Find reads it: "#N" is added only when several objects share the name,
	/// counted in the same order.
	/// </summary>
	static string Spec(GameObject g)
	{
		var same = Host.Objects.Where(o => o.name == g.name).ToList();
		return same.Count > 1 ? g.name + "#" + (same.IndexOf(g) + 1) : g.name;
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		// Only live objects are listed: active, in the scene, and under active parents.
		foreach (GameObject g in Host.Objects.Where(Host.IsActive))
			Console.WriteLine(Spec(g) + " " + g.tag + " " + g.transform.position + " " + g.transform.localScale);
	}

	static void Show(GameObject g)
	{
		Console.WriteLine(Spec(g) + " " + g.tag + (Host.IsActive(g) ? " active " : " inactive ") + g.transform.position + " scale " + g.transform.localScale + " rotation " + g.transform.rotation);
		foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			// Public fields are shown, and non-public ones only from the engine's assembly and not
			// declared in Behaviour or its bases. The renaming turns an auto-property's backing
			// field "<isPlaying>k__BackingField" into "isPlaying".
			var fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(f => f.IsPublic || f.DeclaringType.Assembly == typeof(GameObject).Assembly && !f.DeclaringType.IsAssignableFrom(typeof(Behaviour)))
				.Select(f => f.Name.Replace("<", "").Replace(">k__BackingField", "") + "=" + Value(f.GetValue(c)));
			Console.WriteLine("  " + c.GetType().Name + " " + string.Join(" ", fields));
		}
	}

	static string Value(object v)
	{
		// A destroyed object prints null through the engine's overloaded ==.
		if (v is UnityEngine.Object o) return o == null ? "null" : o.name;
		// Strings are tested before IEnumerable, since a string would otherwise print as a list of
		// characters.
		if (v is string s) return "\"" + s + "\"";
		// Arrays and lists print each element through Value, so a sprite array shows as
		// "[bulleTuto0, bulleTuto1, ...]".
		if (v is IEnumerable e) return "[" + string.Join(", ", e.Cast<object>().Select(Value)) + "]";
		return v == null ? "null" : v.ToString();
	}
}
