// Stand-in for the Unity player's loop: the frame, messages sent by name, Invoke, scene loads and
// the GUI record. The start program drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> log = new List<string>(), draws = new List<string>();
		// The mouse in GUI coordinates (origin top-left), the left button and the keys held.
		public static Vector2 mouse;
		public static bool button;
		public static HashSet<string> keys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		internal static List<Object> doomed = new List<Object>();
		internal static List<(MonoBehaviour who, string method, float when)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static float angle;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static IEnumerable<GameObject> Live() => objects.Where(g => g.active);

		// Calls a message as Unity does: by name, public or private, logging what it throws.
		public static void Send(Component c, string message, params object[] args) {
			if (!(c is MonoBehaviour)) return;
			var type = c.GetType();
			if (!methods.TryGetValue((type, message), out var m)) {
				for (var t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				methods[(type, message)] = m;
			}
			if (m == null) return;
			try {
				m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				log.Add($"{type.Name}.{message}: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
			}
		}

		static IEnumerable<MonoBehaviour> Scripts(bool startedOnly) =>
			objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).ToList()
				.Where(b => b.gameObject.active && b.enabled && !b.dead && (b.started || !startedOnly));

		public static void Frame() {
			Input.was = Input.held;
			Input.held = button;
			Input.keysBefore = Input.keys;
			Input.keys = new HashSet<string>(keys, keys.Comparer);
			foreach (var b in Scripts(false)) {
				if (!b.started) {
					b.started = true;
					Send(b, "Start");
				}
				Send(b, "Update");
			}
			foreach (var i in invokes.Where(i => i.when <= Time.time).ToList()) {
				invokes.Remove(i);
				if (!i.who.dead) Send(i.who, i.method);
			}
			GUI.tooltip = "";
			draws.Clear();
			Event.current = new Event { mousePosition = mouse };
			foreach (var b in Scripts(true)) {
				angle = 0;
				Send(b, "OnGUI");
			}
			Event.current = null;
			angle = 0;
			foreach (var r in Live().SelectMany(g => g.components.OfType<Rigidbody>()))
				if (!r.isKinematic) r.transform.position += r.velocity * Time.deltaTime;
			foreach (var o in doomed) {
				o.destroyed = true;
				if (o is GameObject g) objects.Remove(g);
				else if (o is Component c) c.gameObject.components.Remove(c);
			}
			doomed.Clear();
			if (Application.isLoadingLevel) Load(Application.loading);
			Time.time += Time.deltaTime;
		}

		// Destroys every object not kept, then builds the scene.
		public static void Load(int scene) {
			Application.loading = -1;
			foreach (var g in objects.Where(g => !g.kept).ToList()) {
				g.destroyed = true;
				objects.Remove(g);
			}
			Application.builder(scene);
		}

		// Starts afresh: no objects, no input, time at zero.
		public static void Reset() {
			foreach (var g in objects) g.destroyed = true;
			objects.Clear();
			doomed.Clear();
			invokes.Clear();
			log.Clear();
			draws.Clear();
			keys.Clear();
			Input.keys.Clear();
			button = Input.held = Input.was = false;
			Input.acceleration = Vector3.zero;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.loading = -1;
			Time.time = 0;
			Time.timeScale = 1;
		}

		internal static void Draw(string what, Rect position) =>
			draws.Add($"{what} {position}" + (angle != 0 ? $" turned {angle}" : ""));

		// True when the left button went down this frame inside the button.
		internal static bool Button(string what, Rect position, string tooltip) {
			Draw(what, position);
			bool over = position.Contains(Event.current.mousePosition);
			if (over && tooltip != null) GUI.tooltip = tooltip;
			return over && Input.GetMouseButtonDown(0);
		}
	}
}
