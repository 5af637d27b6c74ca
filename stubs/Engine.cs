// Host-only part of the Unity stand-in, not Unity API: it runs frames, loads the scenes that the host
// builds in code, and resets the stand-in's state for tests. The example and the tests play the host through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine {

	/// <summary>
	/// The player loop: messages by reflection, frames, destroys and scene loads.
	/// </summary>
	public static class Engine {
		/// <summary>Scene builders by scene name.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		/// <summary>The live objects of the scene.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>The selectable last shown selected (OnSelect), as the screen would show it.</summary>
		public static Selectable selected;
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static string activeScene, pendingScene;
		static bool building;

		/// <summary>Finds a live object by name, active or not.</summary>
		public static GameObject Find(string name) {
			return objects.Find(go => go.name == name);
		}

		/// <summary>Runs one frame: Start, Update, coroutines, LateUpdate, destroys and a scene load; then
		/// clears this frame's downs.</summary>
		public static void Frame(float seconds) {
			Time.unscaledDeltaTime = seconds;
			foreach (Behaviour b in Behaviours()) {
				if (b.live && !b.started) {
					b.started = true;
					Call(b, "Start");
				}
			}
			Send("Update");
			foreach (Behaviour b in Behaviours()) {
				if (b is MonoBehaviour mb) {
					if (!mb.gameObject.activeInHierarchy) mb.coroutines.Clear();
					foreach (KeyValuePair<string, IEnumerator> routine in mb.coroutines.ToArray()) {
						if (mb.coroutines.Contains(routine)) Step(mb, routine);
					}
				}
			}
			Send("LateUpdate");
			foreach (Object obj in destroyQueue.ToArray()) Remove(obj);
			destroyQueue.Clear();
			if (pendingScene != null) Load();
			Input.keysDown.Clear();
			Input.buttonsDown.Clear();
			Input.mouseButtonsDown.Clear();
		}

		/// <summary>Empties the scene and sets the stand-in's state as a new player has it.</summary>
		public static void Reset() {
			foreach (GameObject go in objects) Kill(go);
			objects.Clear();
			destroyQueue.Clear();
			activeScene = "";
			pendingScene = null;
			selected = null;
			Time.timeScale = 1;
			Screen.SetResolution(1920, 1080, true);
			QualitySettings.SetQualityLevel(3);
			Input.mousePosition = Vector3.zero;
			Input.joystickNames = new string[0];
			Input.axes.Clear();
			Cursor.visible = true;
			Application.isFocused = true;
			RenderSettings.fogDensity = 0;
		}

		internal static void Step(MonoBehaviour mb, KeyValuePair<string, IEnumerator> routine) {
			if (!routine.Value.MoveNext()) mb.coroutines.Remove(routine);
		}

		/// <summary>Sends Awake the first time a component's object is active, then OnEnable and OnDisable as
		/// it turns on and off; waits while a scene builder runs, as a scene load does.</summary>
		internal static void Refresh() {
			if (building) return;
			foreach (Behaviour b in Behaviours()) {
				bool active = b.gameObject.activeInHierarchy && !b.destroyed;
				if (active && !b.awoken) {
					b.awoken = true;
					Call(b, "Awake");
				}
				bool live = active && b.enabled;
				if (live != b.live) {
					b.live = live;
					Call(b, live ? "OnEnable" : "OnDisable");
				}
			}
		}

		/// <summary>Calls a method without arguments by name, private ones too; null when there is none.</summary>
		internal static object Call(object target, string method) {
			for (Type t = target.GetType(); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
			return null;
		}

		static void Send(string method) {
			foreach (Behaviour b in Behaviours()) {
				if (b.live && b.started) Call(b, method);
			}
		}

		static List<Behaviour> Behaviours() {
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in objects) {
				foreach (Component c in go.components) {
					if (c is Behaviour b) list.Add(b);
				}
			}
			return list;
		}

		static void Remove(Object obj) {
			obj.destroyed = true;
			Refresh();
			if (obj is Component c) c.gameObject.components.Remove(c);
			foreach (GameObject go in objects.ToArray()) {
				for (Transform t = go.transform; t != null; t = t.parent) {
					if (t.gameObject.destroyed) {
						Kill(go);
						objects.Remove(go);
						break;
					}
				}
			}
		}

		static void Kill(GameObject go) {
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
		}

		static void Load() {
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject go in objects.ToArray()) Remove(go);
			activeScene = name;
			building = true;
			scenes[name]();
			building = false;
			Refresh();
		}
	}
}
