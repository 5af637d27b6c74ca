// Stand-in for the Unity engine (UnityEngine), not the engine: only the members that the game's scripts,
// the example and the tests use, behaving plainly as Unity documents them. Nothing is rendered or played.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// Base of engine objects; a destroyed object compares equal to null.
	/// </summary>
	public class Object {
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return this == other as Object;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>Destroys the object at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			Engine.destroyQueue.Add(obj);
		}

		public static Object FindObjectOfType(Type type) {
			foreach (GameObject go in Engine.objects) {
				if (go.activeInHierarchy) {
					foreach (Component c in go.components) {
						if (type.IsInstanceOfType(c)) return c;
					}
				}
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object {
			return (T)FindObjectOfType(typeof(T));
		}
	}

	/// <summary>
	/// An object of the scene holding components; it is inactive when it or a parent is switched off.
	/// </summary>
	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			active = value;
			Engine.Refresh();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Refresh();
			return component;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T found) return found;
			}
			return default(T);
		}

		/// <summary>Calls the named method, without arguments, on each component that has it.</summary>
		public void SendMessage(string methodName) {
			foreach (Component c in components.ToArray()) {
				Engine.Call(c, methodName);
			}
		}
	}

	/// <summary>
	/// A part attached to a GameObject.
	/// </summary>
	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	/// <summary>
	/// A component that can be switched on and off; the engine sends it its messages while it is on.
	/// </summary>
	public class Behaviour : Component {
		bool isEnabled = true;
		internal bool awoken, live, started;

		public bool enabled {
			get { return isEnabled; }
			set {
				isEnabled = value;
				Engine.Refresh();
			}
		}
	}

	/// <summary>
	/// Base of the game's scripts, with coroutines started and stopped by method name.
	/// </summary>
	public class MonoBehaviour : Behaviour {
		internal List<KeyValuePair<string, IEnumerator>> coroutines = new List<KeyValuePair<string, IEnumerator>>();

		/// <summary>Runs the named method to its first yield, then one step a frame.</summary>
		public void StartCoroutine(string methodName) {
			KeyValuePair<string, IEnumerator> routine = new KeyValuePair<string, IEnumerator>(methodName, (IEnumerator)Engine.Call(this, methodName));
			coroutines.Add(routine);
			Engine.Step(this, routine);
		}

		public void StopCoroutine(string methodName) {
			coroutines.RemoveAll(routine => routine.Key == methodName);
		}
	}

	/// <summary>
	/// Where an object is: its parent's position plus its local position (no rotation or scale).
	/// </summary>
	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	/// <summary>
	/// A point or offset in 3D.
	/// </summary>
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

		public static float Distance(Vector3 a, Vector3 b) {
			return (float)Math.Sqrt((a - b).sqrMagnitude);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		public override string ToString() {
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	/// <summary>
	/// A point or offset in 2D, as a screen position.
	/// </summary>
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		/// <summary>The angle in degrees between two directions; 0 when either is zero.</summary>
		public static float Angle(Vector2 from, Vector2 to) {
			double lengths = Math.Sqrt((from.x * from.x + from.y * from.y) * (to.x * to.x + to.y * to.y));
			if (lengths < 1e-15) return 0;
			return (float)(Math.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / lengths, -1, 1)) * 180 / Math.PI);
		}
	}

	/// <summary>
	/// Float maths helpers.
	/// </summary>
	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180);
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static int Abs(int value) { return Math.Abs(value); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
	}

	/// <summary>
	/// A screen resolution.
	/// </summary>
	public struct Resolution {
		public int width { get; set; }
		public int height { get; set; }
	}

	/// <summary>
	/// Frame time; deltaTime is the unscaled time scaled by timeScale.
	/// </summary>
	public static class Time {
		public static float timeScale;
		public static float unscaledDeltaTime { get; internal set; }
		public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
	}

	/// <summary>
	/// The display; the host sets its size.
	/// </summary>
	public static class Screen {
		public static int width, height;
		public static bool fullScreen;

		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	/// <summary>
	/// Quality levels, with Unity's six default names.
	/// </summary>
	public static class QualitySettings {
		public static readonly string[] names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
		static int level;

		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = index; }
	}

	/// <summary>
	/// Key codes read by the menus.
	/// </summary>
	public enum KeyCode { A, D, S, W, UpArrow, DownArrow, RightArrow, LeftArrow }

	/// <summary>
	/// Input of this frame; the host sets keys, buttons and mouse buttons down for a frame, held axes,
	/// the mouse position and the joystick names.
	/// </summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static string[] joystickNames;
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly HashSet<string> buttonsDown = new HashSet<string>();
		public static readonly HashSet<int> mouseButtonsDown = new HashSet<int>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static string[] GetJoystickNames() { return joystickNames; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }
		public static bool GetMouseButtonDown(int button) { return mouseButtonsDown.Contains(button); }

		public static float GetAxis(string axisName) {
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}
	}

	/// <summary>
	/// The mouse cursor.
	/// </summary>
	public static class Cursor {
		public static bool visible;
	}

	/// <summary>
	/// The running player; isFocused is false while a system overlay has the focus.
	/// </summary>
	public static class Application {
		public static bool isFocused;
	}

	/// <summary>
	/// Modes of a camera's depth texture.
	/// </summary>
	public enum DepthTextureMode { None, Depth }

	/// <summary>
	/// A camera; rays from a screen point go straight along +z from the camera's depth.
	/// </summary>
	public class Camera : Behaviour {
		public DepthTextureMode depthTextureMode;

		/// <summary>The first camera on that is tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects) {
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.live && go.tag == "MainCamera") return camera;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
		}
	}

	/// <summary>
	/// A ray from an origin along a direction.
	/// </summary>
	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	/// <summary>
	/// What a ray hit.
	/// </summary>
	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	/// <summary>
	/// Ray casts against the box colliders of active objects.
	/// </summary>
	public static class Physics {
		/// <summary>Finds the nearest box hit by the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			foreach (GameObject go in Engine.objects) {
				BoxCollider box = go.GetComponent<BoxCollider>();
				float distance;
				if (box != null && go.activeInHierarchy && box.Intersect(ray, out distance) && (hitInfo.collider == null || distance < hitInfo.distance)) {
					hitInfo.collider = box;
					hitInfo.distance = distance;
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>
	/// Base of colliders.
	/// </summary>
	public class Collider : Component {
	}

	/// <summary>
	/// An axis-aligned box around the object's position.
	/// </summary>
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Intersect(Ray ray, out float distance) {
			Vector3 min = transform.position + center - size / 2, max = min + size;
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float origin = ray.origin[i], direction = ray.direction[i];
				if (direction == 0) {
					if (origin < min[i] || origin > max[i]) far = -1;
					continue;
				}
				float t1 = (min[i] - origin) / direction, t2 = (max[i] - origin) / direction;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far;
		}
	}

	/// <summary>
	/// A light, on while enabled.
	/// </summary>
	public class Light : Behaviour {
	}

	/// <summary>
	/// A sound source; it plays when switched on if playOnAwake, and stops when switched off.
	/// </summary>
	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		void OnEnable() {
			if (playOnAwake) Play();
		}

		void OnDisable() {
			Stop();
		}
	}

	/// <summary>
	/// Text shown in the 3D scene.
	/// </summary>
	public class TextMesh : Component {
		public string text;
	}

	/// <summary>
	/// A shader, known by name.
	/// </summary>
	public class Shader : Object {
		public static Shader Find(string name) {
			return new Shader { name = name };
		}
	}

	/// <summary>
	/// A material drawn with a shader.
	/// </summary>
	public class Material : Object {
		public Shader shader;

		public Material(Shader shader) {
			this.shader = shader;
		}
	}

	/// <summary>
	/// Scene-wide render settings.
	/// </summary>
	public static class RenderSettings {
		public static float fogDensity;
	}

	/// <summary>
	/// Log messages, written to the console.
	/// </summary>
	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine(message); }
	}

	/// <summary>
	/// Marks a script that also runs in the editor.
	/// </summary>
	public class ExecuteInEditMode : Attribute {
	}

	/// <summary>
	/// Names a component that the script needs on its object.
	/// </summary>
	public class RequireComponent : Attribute {
		public RequireComponent(Type type) {
		}
	}
}
