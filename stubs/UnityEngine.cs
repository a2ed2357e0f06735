// Stand-in for the Unity engine's objects, components and values (UnityEngine): only the members
// that the game and the start program use. No rendering and no collision detection.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string _name;
		internal bool destroyed;
		public virtual string name { get => _name; set => _name = value; }
		internal virtual bool dead => destroyed;
		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.dead;
		// A destroyed object, and a destroyed GameObject's components, equal null.
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static void Destroy(Object o) => Engine.doomed.Add(o);
		public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
		/// <summary>
		/// Components are copied field by field, so a script's references to other objects still
		/// point at the original's. Unity instead remaps references inside the copied object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
			copy.components.Clear();
			foreach (var c in source.components) {
				var clone = (Component)c.MemberwiseClone();
				if (clone is MonoBehaviour b) b.started = false;
				copy.Attach(clone);
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		// Unity 4's active: whether the object is active.
		public bool active = true;
		internal bool kept;
		public string tag = "Untagged";
		public Transform transform;
		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}
		public bool activeSelf => active;
		public void SetActive(bool value) => active = value;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public T AddComponent<T>() where T : Component, new() => Attach(new T());
		internal T Attach<T>(T c) where T : Component {
			c.gameObject = this;
			components.Add(c);
			Engine.Send(c, "Awake");
			Engine.Send(c, "Main");
			return c;
		}
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
		/// <summary>
		/// Looks only at the object itself, as this stub has no child objects; Unity also searches
		/// the children.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component => GetComponent<T>();
		public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject;
		internal override bool dead => destroyed || gameObject.dead;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public GUITexture guiTexture => gameObject.GetComponent<GUITexture>();
	}
	public class Behaviour : Component {
		public bool enabled = true;
	}
	public class MonoBehaviour : Behaviour {
		internal bool started;
		// Runs the named method after the given time in scaled seconds.
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.who == this && i.method == methodName);
		public static void print(object message) => Engine.log.Add(message?.ToString() ?? "Null");
	}
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
	}
	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
	}
	public class Collider : Component { }
	public class Collision { }
	public class AudioSource : Behaviour {
		public bool mute, isPlaying;
		public void Play() => isPlaying = true;
	}
	public class Light : Behaviour { }
	public class GUITexture : Behaviour {
		public Rect pixelInset;
	}
	public class Texture : Object {
		public int width, height;
	}
	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class Material : Object {
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string property, Color color) => colors[property] = color;
		public Color GetColor(string property) => colors.TryGetValue(property, out var c) ? c : default;
		public override string ToString() => $"{name} {GetColor("_Color")}";
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => default;
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"{x} {y} {z}";
	}
	// Held as its Euler angles, each in [0, 360).
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity => default;
		static float Wrap(float a) => (a % 360 + 360) % 360;
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
	}
	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		public override string ToString() => $"{x},{y} {width}x{height}";
	}
	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() => $"{r} {g} {b}";
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 800 by 600, unlike Unity, which reports the real window size.
		/// </summary>
		public static int width => 800;
		public static int height => 600;
	}
	public static class Time {
		public static float time, timeScale = 1;
		/// <summary>
		/// A fixed 0.02 s step scaled by timeScale, unlike Unity, which measures each frame's real
		/// time.
		/// </summary>
		public static float deltaTime => 0.02f * timeScale;
	}
	public enum KeyCode { LeftControl }
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, WP8Player }
	public static class Input {
		internal static bool held, was;
		internal static HashSet<string> keys = new HashSet<string>(), keysBefore = new HashSet<string>();
		public static Vector3 acceleration;
		// Screen coordinates: origin bottom-left.
		public static Vector3 mousePosition => new Vector3(Engine.mouse.x, Screen.height - Engine.mouse.y);
		/// <summary>
		/// The button number is ignored and every index reports the left button, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int button) => held;
		public static bool GetMouseButtonDown(int button) => held && !was;
		public static bool GetMouseButtonUp(int button) => !held && was;
		public static bool GetKey(string name) => keys.Contains(name);
		public static bool GetKeyDown(KeyCode key) => GetKey(key.ToString()) && !keysBefore.Contains(key.ToString());
		/// <summary>
		/// The axis name is ignored and the value jumps straight to -1, 0 or 1 from the up/w and
		/// down/s keys, unlike Unity's named, smoothed axes.
		/// </summary>
		public static float GetAxis(string axis) => (GetKey("up") || GetKey("w") ? 1 : 0) - (GetKey("down") || GetKey("s") ? 1 : 0);
	}
	public static class Application {
		public static RuntimePlatform platform;
		// The scenes' names by index, and what builds a scene: the start program sets both.
		public static string[] scenes = { };
		public static Action<int> builder;
		internal static int loading = -1;
		public static bool isLoadingLevel => loading >= 0;
		public static void LoadLevel(int index) => loading = index;
		public static void LoadLevel(string name) => loading = System.Array.IndexOf(scenes, name);
	}
}
