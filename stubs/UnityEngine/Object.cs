// Stand-in for the Unity engine, not Unity's code: objects, components and the messages the
// scripts receive, written from what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		// As with Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be cloned here; a component throws InvalidCastException,
			// whereas Unity clones components too.
			Transform t = ((GameObject)original).transform;
			return Instantiate(original, t.localPosition, t.rotation);
		}

		// Copies the object, its components with their fields and its children into the scene;
		// references that point inside the original point at the copy's own parts.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = ((GameObject)original).Copy(map, null);
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped))
							f.SetValue(c, mapped);
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		// Takes effect at the end of the frame once the delay is up; the earliest call wins.
		public static void Destroy(Object obj, float t)
		{
			// Destroying a component is ignored in this stub; in Unity it removes that component
			// from its object.
			if (!(obj is GameObject go) || go.destroyed) return;
			float due = Time.time + t;
			if (!Host.destroys.TryGetValue(go, out float before) || due < before)
				Host.destroys[go] = due;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		bool activeSelf = true;
		internal bool inScene = true;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool active { get { return activeSelf; } }
		/// <summary>
		/// Only the flag changes here; Unity also sends OnEnable or OnDisable to the scripts.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		internal bool Live { get { return !destroyed && inScene && activeSelf && (transform.parent == null || transform.parent.gameObject.Live); } }

		// For the host, as the Inspector adds components; a RectTransform replaces the Transform.
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.go = this;
			if (c is Transform t && transform != null)
			{
				components.Remove(transform);
				transform = t;
			}
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public static GameObject Find(string name) { return Host.scene.FirstOrDefault(g => g.Live && g.name == name); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.scene.Where(g => g.Live && g.tag == tag).ToArray(); }

		internal GameObject Copy(Dictionary<Object, Object> map, Transform parent)
		{
			var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.components.Clear();
			map[this] = copy;
			foreach (Component c in components)
			{
				Component k = (Component)c.MemberwiseClone();
				if (k is Behaviour b) b.awoken = b.started = false;
				map[c] = k;
				copy.components.Add(k);
			}
			copy.transform = (Transform)map[transform];
			copy.transform.children = new List<Transform>();
			copy.transform.parentT = parent;
			if (parent != null) parent.children.Add(copy.transform);
			foreach (Transform child in transform.children)
				child.gameObject.Copy(map, copy.transform);
			return copy;
		}

		// Sends a message to every script on the object; running: only to those enabled and
		// started on an active object, as Update goes.
		internal void Send(string message, object arg = null, bool running = false)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				if (!destroyed && (!running || (b.enabled && b.started && Live))) Call(b, message, arg);
		}

		// A script's exception is printed and the frame goes on.
		internal static void Call(MonoBehaviour b, string message, object arg)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + " in " + b.GetType().Name + "." + message + ": " + e.InnerException.Message);
			}
		}

		internal void Kill()
		{
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Kill();
			transform.parent = null;
			Host.scene.Remove(this);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		internal new object MemberwiseClone() { return base.MemberwiseClone(); }

		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return go.GetComponents<T>(); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();

		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		/// <summary>
		/// Only the parents' positions are summed: their rotation and scale are ignored, unlike
		/// Unity.
		/// </summary>
		public Vector3 position { get { return parentT == null ? localPosition : parentT.position + localPosition; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }

		// Keeps the world position; null detaches.
		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				localPosition = value == null ? p : p - value.position;
			}
		}
	}

	public class RectTransform : Transform { }

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so nothing is added; Unity adds the required component when the
		/// script is added.
		/// </summary>
		public RequireComponent(Type type) { }
	}
}
