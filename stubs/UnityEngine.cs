// Stand-in for the Unity engine, which can't be had here: only the types and members that src/ calls,
// with the frame loop, coroutines, messages by name, clones, scene loading through the start
// (example/), a little physics on boxes and PlayerPrefs in a text file. Nothing is drawn and no sound
// is played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}
	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}
	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		/// <summary>
		/// Prints channels as 0 to 255 with no alpha, where Unity's Color prints RGBA fractions.
		/// </summary>
		public override string ToString() => $"({r * 255:0}, {g * 255:0}, {b * 255:0})";
	}
	public struct Color32 {
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}
	public static class Mathf { public const float Infinity = float.PositiveInfinity; }
	public static class Random {
		static readonly System.Random random = new();
		public static int Range(int min, int max) => random.Next(min, max);
	}
	public static class Time {
		/// <summary>
		/// Always 0.02 s in this stub, for Update as for FixedUpdate; in Unity deltaTime is the
		/// measured length of the last frame.
		/// </summary>
		public static float deltaTime => 0.02f;
		public static int frameCount { get; internal set; }
	}
	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Component {
		public GameObject gameObject;
		internal bool started;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		internal virtual Component Copy() { var copy = (Component)MemberwiseClone(); copy.started = false; return copy; }
	}
	public class Transform : Component {
		public Vector3 position;
		float yaw; // degrees about y, the only turn there is
		public Quaternion rotation {
			get { double half = yaw * Math.PI / 360; return new Quaternion(0, (float)Math.Sin(half), 0, (float)Math.Cos(half)); }
			// Keeps only the turn about y, read from the quaternion's y and w, so any tilt about x
			// or z is dropped, unlike Unity.
			set { yaw = (float)(Math.Atan2(value.y, value.w) * 360 / Math.PI); }
		}
		// Moves along the heading: z forward, x to the right.
		public void Translate(float x, float y, float z) {
			double turn = yaw * Math.PI / 180, cos = Math.Cos(turn), sin = Math.Sin(turn);
			position += new Vector3((float)(x * cos + z * sin), y, (float)(z * cos - x * sin));
		}
		/// <summary>
		/// Only y is used here; Unity's Rotate turns about all three axes.
		/// </summary>
		public void Rotate(float x, float y, float z) { yaw += y; }
	}
	public class RectTransform : Transform { }
	public class Camera : Component { public Color backgroundColor; }
	public class Material { public Color color = new Color(1, 1, 1, 1); }
	public class MeshRenderer : Component {
		public Material material = new Material();
		internal override Component Copy() { var copy = (MeshRenderer)base.Copy(); copy.material = new Material { color = material.color }; return copy; }
	}
	public class MeshFilter : Component { }
	public class AudioSource : Component { public float volume = 1; }
	public class BoxCollider : Component { public Vector3 center, size; public bool isTrigger; }
	public class Rigidbody : Component {
		internal float fall;
		internal readonly HashSet<BoxCollider> inside = new();
	}

	public class GameObject {
		// Every object alive, in the order made.
		public static readonly List<GameObject> All = new();
		public string name, tag;
		public Transform transform;
		internal readonly List<Component> components;
		internal bool keep, gone;
		public GameObject(string name, params Component[] parts) {
			this.name = name;
			transform = parts.OfType<Transform>().FirstOrDefault() ?? new Transform();
			components = parts.Where(part => part != transform).Prepend(transform).ToList();
			foreach (var part in components) part.gameObject = this;
			All.Add(this);
		}
		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => All.Find(g => g.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => All.Where(g => g.tag == tag).ToArray();
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var clone = new GameObject(original.name + "(Clone)", original.components.Select(part => part.Copy()).ToArray()) { tag = original.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
		public static void Destroy(GameObject g) => Engine.Dead.Add(g);
		public static void DontDestroyOnLoad(GameObject g) => g.keep = true;
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) => Engine.Loads.Add((name, false));
		public static void LoadLevelAdditive(string name) => Engine.Loads.Add((name, true));
	}

	// Kept as key=value lines in File, so that they last between runs.
	public static class PlayerPrefs {
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;
		public static string File { get => file; set { file = value; prefs = null; } }
		static Dictionary<string, string> Prefs => prefs ??= System.IO.File.Exists(file)
			? System.IO.File.ReadAllLines(file).Select(line => line.Split('=', 2)).ToDictionary(kv => kv[0], kv => kv[1])
			: new();
		/// <summary>
		/// Each set rewrites the whole file at once, while Unity writes PlayerPrefs out on
		/// PlayerPrefs.Save or when the application quits.
		/// </summary>
		static void Set(string key, IFormattable value) {
			Prefs[key] = value.ToString(null, CultureInfo.InvariantCulture);
			System.IO.File.WriteAllLines(file, Prefs.Select(kv => kv.Key + "=" + kv.Value));
		}
		public static int GetInt(string key, int defaultValue) => Prefs.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue;
		public static float GetFloat(string key, float defaultValue) => Prefs.TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
	}

	public static class Physics {
		const float Radius = 0.5f; // every body is a unit ball
		static IEnumerable<BoxCollider> Boxes(bool triggers) =>
			GameObject.All.Select(g => g.GetComponent<BoxCollider>()).Where(box => box != null && box.isTrigger == triggers).ToList();
		static bool Holds(BoxCollider box, Vector3 p, bool orAbove) {
			var c = box.transform.position + box.center;
			return Math.Abs(p.x - c.x) <= box.size.x / 2 && Math.Abs(p.z - c.z) <= box.size.z / 2
				&& p.y >= c.y - box.size.y / 2 && (orAbove || p.y <= c.y + box.size.y / 2);
		}
		// The top of the highest solid box under p: p lies over its footprint and above its bottom.
		static float Top(Vector3 p) {
			float top = float.NegativeInfinity;
			foreach (var box in Boxes(false).Where(box => Holds(box, p, true)))
				top = Math.Max(top, box.transform.position.y + box.center.y + box.size.y / 2);
			return top;
		}
		// src casts only straight down.
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) {
			// The direction is ignored and only the box under the origin counts, unlike Unity,
			// which casts along the direction against every collider.
			float top = Top(origin);
			return top > float.NegativeInfinity && origin.y - top <= maxDistance;
		}
		// Each body falls, rides on the top of the box under it, and is told when it enters a trigger.
		internal static void Step() {
			foreach (var body in GameObject.All.Select(g => g.GetComponent<Rigidbody>()).Where(body => body != null).ToList()) {
				var g = body.gameObject;
				var p = g.transform.position;
				body.fall += 9.81f * Time.deltaTime;
				p.y -= body.fall * Time.deltaTime;
				float top = Top(p);
				if (p.y - Radius <= top) { p.y = top + Radius; body.fall = 0; }
				g.transform.position = p;
				// The message is sent without the Collider argument that Unity passes, and only to
				// the body's object, so only a parameterless OnTriggerEnter is found.
				foreach (var box in Boxes(true))
					if (!Holds(box, p, false)) body.inside.Remove(box);
					else if (body.inside.Add(box)) Engine.Send(g, "OnTriggerEnter");
			}
		}
	}

	// The host's part: frames, messages sent by name, coroutines, destroys and scene loads.
	public static class Engine {
		static Action<string> build;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> routines = new();
		internal static readonly List<GameObject> Dead = new();
		internal static readonly List<(string name, bool additive)> Loads = new();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new();

		// Clears everything and has build make the first scene.
		public static void Begin(Action<string> build, string scene) {
			Engine.build = build;
			GameObject.All.Clear(); routines.Clear(); Dead.Clear(); Loads.Clear();
			Time.frameCount = 0;
			Application.loadedLevelName = scene;
			build(scene);
		}
		// A button press: the message goes to every object that has a method of that name.
		public static void Send(string message) {
			foreach (var g in GameObject.All.ToList()) Send(g, message);
		}
		internal static void Send(GameObject g, string message) {
			foreach (var part in g.components.ToList()) Invoke(part, message);
		}
		static void Invoke(Component part, string message) {
			var key = (part.GetType(), message);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
			method?.Invoke(part, null);
		}
		// Start comes before a script's first other message.
		static void Call(string message) {
			foreach (var g in GameObject.All.ToList()) {
				foreach (var part in g.components.Where(part => !part.started).ToList()) { part.started = true; Invoke(part, "Start"); }
				if (message != null) Send(g, message);
			}
		}
		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if (!routine.MoveNext()) return;
			int frames = routine.Current is WaitForSeconds wait ? (int)Math.Ceiling(wait.seconds / Time.deltaTime - 1e-3) : 1;
			routines.Add((owner, routine, Time.frameCount + frames));
		}
		public static void Frame() {
			Call(null);
			Call("FixedUpdate");
			Physics.Step();
			Call("Update");
			foreach (var r in routines.Where(r => r.frame <= Time.frameCount).ToList()) {
				routines.Remove(r);
				if (!r.owner.gameObject.gone) Resume(r.owner, r.routine);
			}
			Time.frameCount++;
			foreach (var g in Dead) { g.gone = true; GameObject.All.Remove(g); }
			Dead.Clear();
			var loads = Loads.ToList();
			Loads.Clear();
			foreach (var (name, additive) in loads) {
				if (!additive) {
					foreach (var g in GameObject.All) g.gone |= !g.keep;
					GameObject.All.RemoveAll(g => g.gone);
					Application.loadedLevelName = name;
				}
				build(name);
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; public Color color; }
	public class Slider : Component { public float value; }
	public class Image : Component { public Color color; }
}
