// Stand-in for the Unity engine (UnityEngine.dll), which can't be had here: not a rebuild, only the
// members that the scripts and the host call. Nothing is rendered: GUI records what it would draw,
// and Debug keeps the lines that print and the other stand-ins report, for the host to show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		// Unity's truth test: a missing object is false.
		public static implicit operator bool (Object o) {
			// Only a null test here; Unity also treats a destroyed object as false.
			return o != null;
		}
	}

	public class GameObject : Object {
		// Every object of the loaded level, in the order it was made.
		public static List<GameObject> all = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public bool activeSelf = true;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// As in Unity, only active objects are found.
		public static GameObject Find (string name) {
			// Matches the exact name only, while Unity reads a name containing '/' as a path
			// through the hierarchy.
			return all.Find(g => g.name == name && g.activeInHierarchy);
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return (T)components.Find(c => c is T);
		}

		public void SetActive (bool value) {
			// Only sets the flag; Unity would also call OnEnable or OnDisable on the object's
			// scripts.
			activeSelf = value;
		}

		// Calls the method of that name, public or not, on each script that has it.
		public void SendMessage (string methodName, params object[] args) {
			// Unity's SendMessage passes at most one value and by default reports an error when no
			// script has the method; this stub passes any number of arguments, matches by name and
			// parameter count, and stays silent when nothing matches.
			foreach (Component c in components.ToArray()) {
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null && m.GetParameters().Length == args.Length) {
					m.Invoke(c, args);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		public static void print (object message) {
			Debug.Log(message);
		}
	}

	public class Transform : Component, IEnumerable {
		public Vector3 position;
		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator () {
			return children.GetEnumerator();
		}
	}

	public class Debug {
		public static List<string> lines = new List<string>();

		public static void Log (object message) {
			lines.Add("" + message);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public override string ToString () {
			return string.Format("({0:F1}, {1:F1})", x, y);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 zero = new Vector3(0, 0, 0);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString () {
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		public static Quaternion identity = new Quaternion();
	}

	public struct Matrix4x4 {
		public Vector3 position, scale;

		public static Matrix4x4 TRS (Vector3 position, Quaternion rotation, Vector3 scale) {
			// The rotation is dropped, while Unity's matrix includes it.
			return new Matrix4x4 { position = position, scale = scale };
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString () {
			return string.Format("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static Color red = new Color(1, 0, 0, 1);

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () {
			return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}

	// A blank placeholder: only its size.
	public class Texture2D : Object {
		public int width, height;

		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Font : Object {
	}

	public enum TextAnchor { MiddleCenter }

	public class GUIStyleState {
		public Color textColor;
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public Font font;
		public TextAnchor alignment;
	}

	// What one GUI call would have drawn: where, the texture's name or the text, and GUI.color.
	public class GUIDrawn {
		public Rect rect;
		public string content;
		public Color color;

		public override string ToString () {
			return string.Format("{0} {1} alpha {2:0.##}", content, rect, color.a);
		}
	}

	public class GUI {
		public static Matrix4x4 matrix;
		public static Color color = new Color(1, 1, 1, 1);
		public static List<GUIDrawn> drawn = new List<GUIDrawn>();

		public static void DrawTexture (Rect position, Texture2D image) {
			drawn.Add(new GUIDrawn { rect = position, content = image.name, color = color });
		}

		public static void Label (Rect position, string text) {
			drawn.Add(new GUIDrawn { rect = position, content = text, color = color });
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			// The style is ignored, while Unity draws with its font, size, alignment and colours.
			Label(position, text);
		}
	}

	public class Screen {
		public static int width, height;

		/// <summary>
		/// Takes effect at once, while Unity switches only when the current frame is finished.
		/// </summary>
		public static void SetResolution (int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public class Time {
		public static float deltaTime;
	}

	public class Application {
		// The level asked for last; the host loads it.
		public static string loadedLevelName;

		public static void LoadLevel (string name) {
			loadedLevelName = name;
		}
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Color32 color;

		// transform.position is a fraction of the screen; pixelInset is added to it in pixels.
		public Rect GetScreenRect () {
			return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public enum EventType { MouseDown, MouseUp, MouseDrag, Repaint }

	public class Event {
		public static Event current = new Event { type = EventType.Repaint };
		public EventType type;
		public Vector2 mousePosition;
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	public class Collision {
		public ContactPoint[] contacts;
	}

	// Kept in memory for the run.
	public class PlayerPrefs {
		public static SortedDictionary<string, int> saved = new SortedDictionary<string, int>();

		public static void SetInt (string key, int value) {
			saved[key] = value;
		}
	}

	public class AudioSource : Behaviour {
		public void Play () {
			Debug.Log("sound: " + name);
		}
	}
}
