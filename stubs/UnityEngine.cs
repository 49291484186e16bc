// A plain stand-in for the Unity engine: only the members the scripts call, and a Host that does the
// player's part (levels, frames, keys, clicks). It renders nothing: GUI calls record what they draw.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		// A component leaves its object; an object leaves the scene.
		public static void Destroy(Object obj) {
			obj.destroyed = true;
			Component c = obj as Component;
			if (c != null) c.gameObject.components.Remove(c);
			else Host.scene.Remove((GameObject)obj);
		}

		public static void DestroyImmediate(Object obj) {
			Destroy(obj);
		}

		// Copies the object and its components, places the copy at the pose and adds it to the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject from = (GameObject)original;
			GameObject copy = new GameObject(from.name);
			copy.tag = from.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in from.components) {
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				clone.awoken = clone.started = false;
				copy.components.Add(clone);
			}
			Host.scene.Add(copy);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component {
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public Transform transform = new Transform();
		public List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
		}

		public GameObject gameObject { get { return this; } }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T) return (T)c;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Host.scene.Find(o => o.tag == tag);
		}
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static float Dot(Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float f) {
			return new Vector3(a.x * f, a.y * f, a.z * f);
		}

		public override string ToString() {
			return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")";
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Degrees, applied as Unity does: z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) {
			return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		}

		static Quaternion Axis(float ax, float ay, float az, float degrees) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// Turns v by the rotation: v + 2w(q x v) + 2q x (q x v).
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class MeshRenderer : Component {
		public Material[] materials = { new Material() };
	}

	public class Material {
		public Color color = new Color(1, 1, 1, 1);
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public override string ToString() {
			return "RGBA(" + r.ToString("0.##") + ", " + g.ToString("0.##") + ", " + b.ToString("0.##") + ", " + a.ToString("0.##") + ")";
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Mathf {
		public static int RoundToInt(float f) {
			return (int)Math.Round(f);
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float realtimeSinceStartup;
		public static float deltaTime { get { return timeScale / 60; } }
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static List<KeyCode> down = new List<KeyCode>();

		public static bool GetKeyDown(KeyCode key) {
			return down.Contains(key);
		}
	}

	public static class Screen {
		public static int width = 1920;
		public static int height = 1080;
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}

		public override string ToString() {
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin {
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
	}

	// One thing a GUI call drew in the current frame.
	public class Drawn {
		public string kind, text;
		public Rect rect;
	}

	public enum EventType { Repaint }

	// The GUI event OnGUI handles: the host calls OnGUI once a frame, as its repaint.
	public class Event {
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public static class GUI {
		public static GUISkin skin;

		// True when this frame's click lies in the rect; the first button to take it uses it up.
		public static bool Button(Rect rect, string text) {
			Draw("Button", rect, text);
			if (Host.click == null) return false;
			float x = Host.click.Value.x, y = Host.click.Value.y;
			if (x < rect.x || y < rect.y || x >= rect.x + rect.width || y >= rect.y + rect.height) return false;
			Host.click = null;
			return true;
		}

		public static void Box(Rect rect, string text) {
			Draw("Box", rect, text);
		}

		public static void Label(Rect rect, string text) {
			Draw("Label", rect, text);
		}

		internal static void Draw(string kind, Rect rect, string text) {
			Host.drawn.Add(new Drawn { kind = kind, rect = rect, text = text });
		}
	}

	public static class GUILayout {
		public static void Label(string text) {
			GUI.Draw("GUILayout.Label", new Rect(), text);
		}
	}

	public static class Application {
		static string dataPath = Path.Combine(Path.GetTempPath(), "garage-game");
		public static string lastURL;
		public static bool quit;
		internal static int loadLevel = -1;

		// A folder outside the checkout; a test may point it elsewhere.
		public static string persistentDataPath {
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; }
		}

		// No browser here: the address is printed and kept.
		public static void OpenURL(string url) {
			Console.WriteLine("open " + url);
			lastURL = url;
		}

		public static void Quit() {
			Console.WriteLine("the game quits");
			quit = true;
		}

		// Carried out at the end of the frame.
		public static void LoadLevel(int level) {
			loadLevel = level;
		}
	}

	public static class QualitySettings {
		static int level = 5;

		public static int GetQualityLevel() {
			return level;
		}

		public static void SetQualityLevel(int index) {
			level = Math.Clamp(index, 0, 5);
		}
	}

	// The player's side: levels registered by index, the loaded scene, and frames with their input.
	public static class Host {
		public static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static List<GameObject> scene = new List<GameObject>();
		public static List<Drawn> drawn = new List<Drawn>();
		internal static Vector3? click;

		public static void Load(int level) {
			scene.Clear();
			levels[level]();
		}

		public static void Press(KeyCode key) {
			Input.down.Add(key);
		}

		public static void Click(float x, float y) {
			click = new Vector3(x, y, 0);
		}

		// Clicks the centre of a button the last frame drew with this text; false when there is none.
		public static bool Click(string text) {
			Drawn button = drawn.Find(d => d.kind == "Button" && d.text == text);
			if (button == null) return false;
			Click(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
			return true;
		}

		// Awake once, Start once before the first update, then FixedUpdate, Update and OnGUI, on every
		// component of the scene; then a pending level load.
		public static void Frame() {
			Time.realtimeSinceStartup += 1f / 60;
			List<Component> all = new List<Component>();
			foreach (GameObject o in scene) all.AddRange(o.components);
			foreach (Component c in all) {
				if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
			}
			foreach (Component c in all) {
				if (!c.started) { c.started = true; Call(c, "Start"); }
			}
			Call(all, "FixedUpdate");
			Call(all, "Update");
			drawn.Clear();
			Call(all, "OnGUI");
			Input.down.Clear();
			click = null;
			if (Application.loadLevel >= 0) {
				Load(Application.loadLevel);
				Application.loadLevel = -1;
			}
		}

		static void Call(List<Component> all, string method) {
			foreach (Component c in all) Call(c, method);
		}

		static void Call(Component c, string method) {
			if (c.destroyed || c.gameObject.destroyed) return;
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(c, null);
		}
	}
}
