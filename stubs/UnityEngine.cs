// Stand-in for the Unity engine: only the members that the game's scripts call, and the engine's own
// part that a host needs to run them (the scene, frames, input, triggers and level loading, in Engine).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class HideInInspector : Attribute {
	}

	public enum KeyCode { None, Escape }

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public float magnitude { get { return (float) Math.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m == 0 ? zero : this / m; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static bool operator == (Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object other) { return other is Vector3 && this == (Vector3) other; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode (); }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }

		public static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		// Moves current towards target by at most maxDistanceDelta, landing on target exactly.
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 way = target - current;
			float distance = way.magnitude;
			if (distance <= maxDistanceDelta || distance == 0) {
				return target;
			}
			return current + way / distance * maxDistanceDelta;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// The rotation whose forward axis is forward and whose up axis leans to the world's up.
		public static Quaternion LookRotation (Vector3 forward) {
			if (forward.magnitude == 0) {
				return identity;
			}
			Vector3 f = forward.normalized;
			Vector3 r = Vector3.Cross (Vector3.up, f).normalized;
			if (r == Vector3.zero) {
				r = new Vector3 (1, 0, 0);
			}
			Vector3 u = Vector3.Cross (f, r);
			// The matrix with columns r, u, f, as a quaternion.
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = (float) Math.Sqrt (trace + 1) * 2;
				return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = (float) Math.Sqrt (1 + r.x - u.y - f.z) * 2;
				return new Quaternion (s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = (float) Math.Sqrt (1 + u.y - r.x - f.z) * 2;
				return new Quaternion ((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = (float) Math.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}

		public bool Contains (Vector3 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString () { return string.Format ("({0:F0}, {1:F0}, {2:F0}, {3:F0})", x, y, width, height); }
	}

	public class GameObject {
		public string name;
		public Transform transform;
		public bool activeSelf { get; private set; }
		internal List<Component> components = new List<Component> ();

		// A new object joins the scene that is loaded.
		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T) {
					return (T) c;
				}
			}
			return null;
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		// Finds an active object by its name.
		public static GameObject Find (string name) {
			return Engine.scene.Find (o => o.activeSelf && o.name == name);
		}

		// Calls the method of that name on each of the object's scripts, as the engine does with trigger events.
		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray ()) {
				if (c is MonoBehaviour) {
					Engine.Call ((MonoBehaviour) c, methodName, value);
				}
			}
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class Transform : Component {
		Vector3 place;
		Transform up;
		List<Transform> children = new List<Transform> ();
		public Quaternion rotation = Quaternion.identity;

		// The world position; children move along with it.
		public Vector3 position {
			get { return place; }
			set {
				Vector3 move = value - place;
				place = value;
				foreach (Transform child in children) {
					child.position = child.place + move;
				}
			}
		}

		// A child keeps its world position when it is parented; null detaches it.
		public Transform parent {
			get { return up; }
			set {
				if (up != null) {
					up.children.Remove (this);
				}
				up = value;
				if (up != null) {
					up.children.Add (this);
				}
			}
		}

		// Standing on the target keeps the rotation.
		public void LookAt (Transform target) {
			if (target.position != position) {
				rotation = Quaternion.LookRotation (target.position - position);
			}
		}
	}

	public class Animator : Component {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool (string name) {
			bool value;
			return bools.TryGetValue (name, out value) && value;
		}
	}

	public class Collider : Component {
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Texture {
		public string name;
	}

	public class GUIStyle {
	}

	public class GUISkin {
		public GUIStyle[] customStyles;
	}

	public static class Time {
		// The frame's seconds times timeScale, fixed at the frame's start.
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return Engine.key == key;
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public static class Screen {
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class Application {
		public static int loadedLevel;
		// The last address opened, and whether the game asked to quit, for the host to read.
		public static string openedURL;
		public static bool quitAsked;

		// The scene is replaced at the end of the frame.
		public static void LoadLevel (int level) {
			loadedLevel = level;
			Engine.levelToLoad = level;
		}

		public static void LoadLevelAsync (int level) {
			LoadLevel (level);
		}

		public static void OpenURL (string url) {
			openedURL = url;
		}

		public static void Quit () {
			quitAsked = true;
		}
	}

	// Held in memory.
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static string GetString (string key) {
			object value;
			return prefs.TryGetValue (key, out value) && value is string ? (string) value : "";
		}

		public static void SetString (string key, string value) {
			prefs[key] = value;
		}

		public static int GetInt (string key) {
			object value;
			return prefs.TryGetValue (key, out value) && value is int ? (int) value : 0;
		}

		public static void SetInt (string key, int value) {
			prefs[key] = value;
		}

		public static void Save () {
		}
	}

	public static class GUI {
		public static GUISkin skin;

		// True for the first button drawn in the frame whose rect holds the click.
		public static bool Button (Rect position, string text, GUIStyle style) {
			Engine.buttons[Array.IndexOf (skin.customStyles, style)] = position;
			if (Engine.click == null || !position.Contains (Engine.click.Value)) {
				return false;
			}
			Engine.click = null;
			return true;
		}

		public static void DrawTexture (Rect position, Texture image) {
			Engine.textures.Add (image);
		}
	}

	// The engine's own loop, driven by the host: it builds each level's scene, runs frames and takes the player's input.
	public static class Engine {
		public static List<GameObject> scene = new List<GameObject> ();
		// Makes the objects of a level; set by the host.
		public static Action<int> builder;
		// Input for the next frame: a key, and a click at a screen point in GUI coordinates.
		public static KeyCode key;
		public static Vector3? click;
		// What the last frame drew: buttons by their style's index in the skin, and textures.
		public static Dictionary<int, Rect> buttons = new Dictionary<int, Rect> ();
		public static List<Texture> textures = new List<Texture> ();
		internal static int levelToLoad = -1;

		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			foreach (MonoBehaviour b in Behaviours ()) {
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
			}
			foreach (MonoBehaviour b in Behaviours ()) {
				Call (b, "Update");
			}
			foreach (GameObject o in scene.ToArray ()) {
				Rigidbody body = o.GetComponent<Rigidbody> ();
				if (o.activeSelf && body != null) {
					o.transform.position = o.transform.position + body.velocity * Time.deltaTime;
				}
			}
			buttons.Clear ();
			textures.Clear ();
			foreach (MonoBehaviour b in Behaviours ()) {
				Call (b, "OnGUI");
			}
			key = KeyCode.None;
			click = null;
			if (levelToLoad >= 0) {
				int level = levelToLoad;
				levelToLoad = -1;
				scene.Clear ();
				builder (level);
			}
		}

		// The scripts of the active objects, in the scene's order.
		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> all = new List<MonoBehaviour> ();
			foreach (GameObject o in scene.ToArray ()) {
				foreach (Component c in o.components) {
					if (o.activeSelf && c is MonoBehaviour) {
						all.Add ((MonoBehaviour) c);
					}
				}
			}
			return all;
		}

		// Calls a script's method by name, private or not, as the engine does.
		internal static void Call (MonoBehaviour b, string name, params object[] args) {
			MethodInfo method = b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke (b, args);
			}
		}
	}
}
