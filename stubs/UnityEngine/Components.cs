// Stand-in for the Unity engine, not Unity's code: the components the scripts use, as plain
// holders of the state they set and read. Nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	// A simple body: each frame it moves by its velocity; gravity and contacts are left out.
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1;
		public float rotation;
		public void AddForce(Vector2 force) { velocity += force * (Time.deltaTime / mass); }
	}

	public class Collider2D : Behaviour { }
	public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
	public class BoxCollider2D : Collider2D { }
	public class PolygonCollider2D : Collider2D { }

	public class Collision2D
	{
		public Collider2D collider { get; private set; }
		// The object that holds the collider's body: itself or a parent.
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }

		internal Collision2D(Collider2D other)
		{
			collider = other;
			Transform t = other.transform;
			while (t.GetComponent<Rigidbody2D>() == null && t.parent != null) t = t.parent;
			gameObject = t.GetComponent<Rigidbody2D>() != null ? t.gameObject : other.gameObject;
		}
	}

	public class Renderer : Behaviour
	{
		public bool isVisible { get { return enabled && Camera.main != null && Camera.main.Sees(transform.position); } }
	}
	public class SpriteRenderer : Renderer { public Color color = Color.white; }

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float range = 10;
		public float intensity = 1;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; } = true;
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		// No particles are simulated, so there are none to clear.
		public void Clear() { }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { isPlaying = true; }
	}

	public static class AudioListener { public static float volume = 1; }

	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Texture : Object { }

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
	}
	public class GUITexture : Behaviour { public Texture texture; }

	// A fixed mapping: the screen's centre is the camera's position, 20 pixels a unit.
	public class Camera : Behaviour
	{
		const float pixelsPerUnit = 20;

		public static Camera main
		{
			get
			{
				foreach (GameObject g in Host.scene)
				{
					Camera camera = g.GetComponent<Camera>();
					if (g.Live && camera != null && camera.enabled) return camera;
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2) / pixelsPerUnit, c.y + (p.y - Screen.height / 2) / pixelsPerUnit, c.z + p.z);
		}

		internal bool Sees(Vector3 w)
		{
			Vector3 c = transform.position;
			return System.Math.Abs(w.x - c.x) <= Screen.width / 2 / pixelsPerUnit && System.Math.Abs(w.y - c.y) <= Screen.height / 2 / pixelsPerUnit;
		}
	}
}
