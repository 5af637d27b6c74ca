/*
 * Drives the game's scripts from standard input. Main opens the main menu and passes each line to
 * Run until input ends. Run splits a line on spaces, changes the Input, Application or object
 * state that the command names, and steps the engine a frame, or two frames for presses. Bad
 * arguments throw ArgumentException, FormatException or IndexOutOfRangeException, which Run
 * reports so the loop goes on. Show prints a snapshot of the state that the scripts change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Plays the host for the game's scripts: opens a scene, then reads one input command a line and runs frames.
/// </summary>
public static class Program {

	/// <summary>
	/// One frame at 60 frames a second, about 0.0167 s, passed to every Engine.Frame call here.
	/// </summary>
	const float frame = 1f / 60f;

	public static void Main () {
		Start("MainMenu");
		string line;
		// ReadLine returns null at end of input, which ends the loop; an empty line still reaches
		// Run, which reports it as an unknown command.
		while ((line = Console.ReadLine()) != null) {
			Run(line);
		}
	}

	/// <summary>
	/// Starts the player afresh on a scene.
	/// </summary>
	public static void Start (string scene) {
		// Reset clears the objects and settings but not Engine.scenes; Register assigns by name,
		// so starting again replaces the builders instead of throwing.
		Engine.Reset();
		Scenes.Register();
		// Goes through the same path as a typed scene command, so an unregistered name is reported
		// rather than thrown.
		Run("scene " + scene);
	}

	/// <summary>
	/// Applies one command and runs its frame; a press is released by one more frame. A wrong command is
	/// reported and skipped.
	/// </summary>
	public static void Run (string line) {
		// RemoveEmptyEntries keeps repeated spaces from making empty arguments: "key  W" gives
		// ["key", "W"].
		string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (a.Length == 0 ? "" : a[0]) {
			// Enum.Parse throws ArgumentException for an unknown key name, and a missing argument
			// throws IndexOutOfRangeException; the catch reports both.
			case "key": Input.keysDown.Add(Enum.Parse<KeyCode>(a[1])); Press(); break;
			case "button": Input.buttonsDown.Add(a[1]); Press(); break;
			// Axis names may hold spaces, so every word between the command and the last one forms
			// the name: "axis Mouse X 0.5" gives Join over a[1..2], "Mouse X", set to 0.5. The
			// value stays until changed, unlike the downs.
			case "axis": Input.axes[string.Join(" ", a, 1, a.Length - 2)] = Number(a[a.Length - 1]); Engine.Frame(frame); break;
			case "mouse": Input.mousePosition = new Vector3(Number(a[1]), Number(a[2])); Engine.Frame(frame); break;
			case "click": Input.mousePosition = new Vector3(Number(a[1]), Number(a[2])); Input.mouseButtonsDown.Add(0); Press(); break;
			case "focus": Application.isFocused = OnOff(a[1]); Engine.Frame(frame); break;
			case "joystick": Input.joystickNames = OnOff(a[1]) ? new[] { "Gamepad" } : new string[0]; Engine.Frame(frame); break;
			// Runs one frame per 1/60 s and stops when less than half a frame is left: "wait 1"
			// runs 60 frames, "wait 0.02" runs 1, "wait 0" runs none.
			case "wait": for (float t = Number(a[1]); t > frame / 2; t -= frame) Engine.Frame(frame); break;
			// SendMessage calls OnTriggerEnter, without arguments, on each component of the named
			// object that has it.
			case "enter": Find(a[1]).SendMessage("OnTriggerEnter"); Engine.Frame(frame); break;
			case "exit": Find(a[1]).SendMessage("OnTriggerExit"); Engine.Frame(frame); break;
			// Handler throws ArgumentException when no component of the object implements the
			// interface; Pointer reads the position from the third and fourth words.
			case "down": Handler<IPointerDownHandler>(a[1]).OnPointerDown(Pointer(a)); Engine.Frame(frame); break;
			case "drag": Handler<IDragHandler>(a[1]).OnDrag(Pointer(a)); Engine.Frame(frame); break;
			case "up": Handler<IPointerUpHandler>(a[1]).OnPointerUp(Pointer(a)); Engine.Frame(frame); break;
			// The hover event carries no position.
			case "hover": Handler<IPointerEnterHandler>(a[1]).OnPointerEnter(new PointerEventData()); Engine.Frame(frame); break;
			case "switch": Find(a[1]).SetActive(OnOff(a[2])); Engine.Frame(frame); break;
			// Engine.Load calls scenes[name] directly, which would throw KeyNotFoundException, not
			// one of the caught types, so the name is checked here first.
			case "scene": if (!Engine.scenes.ContainsKey(a[1])) throw new ArgumentException("no scene " + a[1]); SceneManager.LoadScene(a[1]); Press(); break;
			case "show": Show(); break;
			default: throw new ArgumentException("unknown command");
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) {
			Console.WriteLine("wrong command '{0}': {1}", line, e.Message);
		}
	}

	/// <summary>
	/// The first frame sees the down set by the command and clears it at its end; the second runs
	/// with nothing down, so the press is seen as released.
	/// </summary>
	static void Press () {
		Engine.Frame(frame);
		Engine.Frame(frame);
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same whatever the system locale.
	/// </summary>
	static float Number (string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static bool OnOff (string s) {
		// Only the exact words are accepted; "On" is rejected.
		if (s != "on" && s != "off") throw new ArgumentException("on or off");
		return s == "on";
	}

	static GameObject Find (string name) {
		// Engine.Find also matches switched-off objects, so commands can reach them; the first
		// object with the name wins.
		GameObject go = Engine.Find(name);
		if (go == null) throw new ArgumentException("no object " + name);
		return go;
	}

	static T Handler<T> (string name) where T : class {
		T handler = Find(name).GetComponent<T>();
		if (handler == null) throw new ArgumentException(name + " takes no " + typeof(T).Name);
		return handler;
	}

	static PointerEventData Pointer (string[] a) {
		// Expects "command name x y"; fewer words throw IndexOutOfRangeException.
		return new PointerEventData { position = new Vector2(Number(a[2]), Number(a[3])) };
	}

	/// <summary>
	/// Prints the state of the scene that the jobs change.
	/// </summary>
	static void Show () {
		Console.WriteLine("scene {0}, previous scene {1}", SceneManager.GetActiveScene().name, Platform.previousScene);
		// The quality index selects from QualitySettings.names; after Reset it is 3, "High".
		Console.WriteLine("screen {0}x{1}, fullscreen {2}, quality {3}, time scale {4}, cursor {5}", Screen.width, Screen.height, Screen.fullScreen,
			QualitySettings.names[QualitySettings.GetQualityLevel()], Time.timeScale, Cursor.visible ? "visible" : "hidden");
		// The static instance is set in Awake and not cleared; a manager destroyed with its scene
		// compares equal to null through Object's operator, so nothing is printed outside the
		// level.
		if (PauseManager.instance != null) Console.WriteLine("paused {0}", PauseManager.instance.IsPaused);
		if (Engine.selected != null) Console.WriteLine("focused {0}", Engine.selected.gameObject.name);
		List<string> off = new List<string>();
		foreach (GameObject go in Engine.objects) {
			// A highlight is off whenever its button is unfocused, so highlights are kept out of
			// this list; focus is reported through their button instead.
			if (!go.activeSelf && !go.name.EndsWith("Highlight")) off.Add(go.name);
			FPH_MainMenuButtons button = go.GetComponent<FPH_MainMenuButtons>();
			// Focus on the 3D menu shows as an active highlight, separately from Engine.selected.
			if (button != null && button.highlight.activeSelf) Console.WriteLine("focused {0}", go.name);
			TextMesh text = go.GetComponent<TextMesh>();
			// Newlines become spaces so that each item stays on one output line.
			if (text != null) Console.WriteLine("text {0}: {1}", go.name, (text.text ?? "").Replace('\n', ' '));
			Light light = go.GetComponent<Light>();
			if (light != null) Console.WriteLine("light {0} {1}", go.name, light.enabled ? "on" : "off");
			AudioSource audio = go.GetComponent<AudioSource>();
			if (audio != null) Console.WriteLine("audio {0} {1}, volume {2:0.00}", go.name, audio.isPlaying ? "playing" : "stopped", audio.volume);
			Camera camera = go.GetComponent<Camera>();
			if (camera != null) Console.WriteLine("camera {0} depth {1}", go.name, camera.depthTextureMode);
			vp_FPInput input = go.GetComponent<vp_FPInput>();
			if (input != null) Console.WriteLine("vp_FPInput {0}", input.enabled ? "enabled" : "disabled");
			if (go.GetComponent<TriggerBox>() != null) Console.WriteLine("trigger box {0} present", go.name);
			ShaderReplacer replacer = go.GetComponent<ShaderReplacer>();
			if (replacer != null) {
				foreach (Material material in replacer.materials) Console.WriteLine("material {0}: {1}", material.name, material.shader.name);
				Console.WriteLine("fog density {0}", RenderSettings.fogDensity);
			}
			VirtualPad pad = go.GetComponent<VirtualPad>();
			if (pad != null) Console.WriteLine("knob {0}", pad.joyObj.position);
		}
		foreach (string axis in new[] { "Horizontal", "Vertical", "Mouse X", "Mouse Y" }) {
			// Only axes that some control has registered are printed; AxisExists guards
			// VirtualAxisReference, which indexes the dictionary directly.
			if (CrossPlatformInputManager.AxisExists(axis)) Console.WriteLine("axis {0} {1:0.00}", axis, CrossPlatformInputManager.VirtualAxisReference(axis).GetValue);
		}
		Console.WriteLine("switched off: {0}", string.Join(", ", off));
	}
}
