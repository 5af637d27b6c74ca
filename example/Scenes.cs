/*
 * Registers a builder for each scene name with Engine and builds each scene's objects and
 * components in code. MenuButton, LinkDown and Menu make the shared menu pieces: a button with a
 * hidden highlight child and its navigation node, up and down links between neighbours, and a
 * MenuButtonsManager beside a ResolutionChanger. While a builder runs, Engine.Refresh returns at
 * once, so Awake and OnEnable are sent only after the whole scene is wired and every field the
 * scripts read is already set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Builds the game's scenes in code, wiring the scripts as the editor's scenes would.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Assigns by indexer, so calling Register again replaces entries instead of throwing.
	/// </summary>
	public static void Register () {
		Engine.scenes["MainMenu"] = MainMenu;
		Engine.scenes["Settings"] = Settings;
		Engine.scenes["Level"] = Level;
		// These four scenes share one builder with a single Back button.
		foreach (string name in new[] { "LevelSelect", "Controls", "Credits", "Social" }) {
			Engine.scenes[name] = BackScreen;
		}
	}

	/// <summary>
	/// Five buttons linked up and down, each opening its scene; coming back focuses the one left by.
	/// </summary>
	static void MainMenu () {
		// The array order is the top-to-bottom navigation order; each button's scene name matches
		// a name registered above.
		FPH_MainMenuButtons[] buttons = {
			MenuButton("LevelSelect", "LevelSelect"), MenuButton("Settings", "Settings"), MenuButton("Controls", "Controls"),
			MenuButton("Credits", "Credits"), MenuButton("Social", "Social")
		};
		LinkDown(buttons);
		// Passes no back button, since the main menu has none.
		Menu(buttons, null).checkPreviousScene = true;
	}

	/// <summary>
	/// A plain screen whose one button, also its back button, opens the main menu.
	/// </summary>
	static void BackScreen () {
		// Its levelToLoad makes a click set Platform.previousScene to this screen's name before
		// the main menu loads.
		FPH_MainMenuButtons back = MenuButton("Back", "MainMenu");
		Menu(new[] { back }, back);
	}

	/// <summary>
	/// Rows Preset, Resolution, Fullscreen, Apply and Back with their labels, and the ApplyScreen's No and Yes,
	/// Yes being buttons[6].
	/// </summary>
	static void Settings () {
		SettingsManager settings = Make("SettingsManager").AddComponent<SettingsManager>();
		settings.presetLabel = Make("PresetLabel").AddComponent<TextMesh>();
		settings.resolutionLabel = Make("ResolutionLabel").AddComponent<TextMesh>();
		settings.fullscreenLabel = Make("FullscreenLabel").AddComponent<TextMesh>();
		// The first four rows load nothing, so a click only runs their onClick listeners; Back
		// alone leaves the scene.
		FPH_MainMenuButtons[] rows = {
			MenuButton("Preset", null), MenuButton("Resolution", null), MenuButton("Fullscreen", null),
			MenuButton("Apply", null), MenuButton("Back", "MainMenu")
		};
		LinkDown(rows);
		// rows[3] is Apply.
		rows[3].onClick.AddListener(settings.ApplySettings);

		settings.applyScreen = settings.gameObject.AddComponent<ApplyScreen>();
		settings.applyScreen.settingsManager = settings;
		// The countdown text and the No and Yes buttons are children of parentObj, so switching
		// parentObj off hides them all through activeInHierarchy.
		settings.applyScreen.parentObj = Make("ApplyScreen");
		settings.applyScreen.resetInText = Make("Countdown", settings.applyScreen.parentObj.transform).AddComponent<TextMesh>();
		FPH_MainMenuButtons no = MenuButton("No", null, settings.applyScreen.parentObj.transform);
		FPH_MainMenuButtons yes = MenuButton("Yes", null, settings.applyScreen.parentObj.transform);
		// No and Yes are linked only left and right, outside the rows' up and down chain.
		no.navigationButton.rightButton = yes.navigationButton;
		yes.navigationButton.leftButton = no.navigationButton;
		no.onClick.AddListener(settings.ApplySettings_No);
		yes.onClick.AddListener(settings.ApplySettings_Yes);

		// The order gives No index 5 and Yes index 6; Back is both the last row and the back
		// button.
		settings.buttonsManager = Menu(new[] { rows[0], rows[1], rows[2], rows[3], rows[4], no, yes }, rows[4]);
		settings.buttonsManager.updateSettings = true;
		settings.buttonsManager.settingsManager = settings;
	}

	/// <summary>
	/// The level's scripts: camera, player, phone and light, area switch, audio logs, trigger box, shaders, the
	/// pause menu and the touch controls.
	/// </summary>
	static void Level () {
		// Level is not built through Menu, so it adds its own ResolutionChanger.
		Make("ResolutionChanger").AddComponent<ResolutionChanger>();
		GameObject camera = Make("MainCamera");
		// Camera.main returns the first live camera with this tag, so without it Camera.main would
		// be null.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<EnableDepthTexture>();
		Make("Player").AddComponent<vp_FPInput>();
		Make("IntroScreen").AddComponent<DisableCharacterInput>();

		GameObject phone = Make("Phone");
		// The box spans 910 to 1010 in x, 490 to 590 in y and 9.5 to 10.5 in z. A ray from
		// ScreenPointToRay at 960,540, cast along +z from the camera's z of 0, hits it at distance
		// 9.5.
		phone.transform.position = new Vector3(960, 540, 10);
		phone.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
		SwitchLight_cs lightSwitch = phone.AddComponent<SwitchLight_cs>();
		lightSwitch.phone = phone;
		lightSwitch.LuceLight = Make("Light").AddComponent<Light>();

		AreaSwitch area = Make("AreaSwitch").AddComponent<AreaSwitch>();
		area.objToActivate = Make("Area");
		// The area starts switched off.
		area.objToActivate.SetActive(false);
		// Two triggers, ids 0 and 1, share one AreaSwitch.
		for (int id = 0; id < 2; id++) {
			AreaSwitchTrigger trigger = Make("AreaTrigger" + id).AddComponent<AreaSwitchTrigger>();
			trigger.id = id;
			trigger.areaSwitch = area;
		}

		Make("AudioLogManager").AddComponent<AudioLogManager>();
		for (int i = 1; i <= 2; i++) {
			GameObject log = Make("AudioLog" + i);
			log.AddComponent<AudioSource>();
			log.AddComponent<AudioLogSource>();
			log.SetActive(false);
		}

		TriggerBox box = Make("TriggerBox").AddComponent<TriggerBox>();
		box.gameObject.AddComponent<SetTriggerBox>().triggerBox = box;

		ShaderReplacer replacer = Make("ShaderReplacer").AddComponent<ShaderReplacer>();
		// Makes four materials, Material0 to Material3, one for each shader name; Show prints
		// these pairs.
		string[] shaders = { "Legacy Shaders/Diffuse", "Legacy Shaders/Bumped Diffuse", "Legacy Shaders/Bumped Specular", "Standard" };
		replacer.materials = new Material[shaders.Length];
		for (int i = 0; i < shaders.Length; i++) {
			replacer.materials[i] = new Material(Shader.Find(shaders[i])) { name = "Material" + i };
		}

		PauseManager pause = Make("PauseManager").AddComponent<PauseManager>();
		pause.pauseMenu = Make("PauseMenu");
		// Resume and Quit are children of PauseMenu, so hiding the menu hides them too.
		UIButtonNavigation resume = Make("Resume", pause.pauseMenu.transform).AddComponent<UIButtonNavigation>();
		UIButtonNavigation quit = Make("Quit", pause.pauseMenu.transform).AddComponent<UIButtonNavigation>();
		resume.navigation = new Navigation { selectOnDown = quit };
		quit.navigation = new Navigation { selectOnUp = resume };
		resume.onClick.AddListener(() => pause.IsPaused = false);
		quit.onClick.AddListener(() => {
			// Unpausing first restores Time.timeScale to 1 and hides the menu before the main menu
			// loads.
			pause.IsPaused = false;
			SceneManager.LoadScene("MainMenu");
		});
		pause.firstButton = resume;
		// isPaused is already false, so the field is used instead of the setter, which would also
		// move focus.
		pause.pauseMenu.SetActive(false);

		// Touch controls: the pad on the left, the look area on the right, and the movement area, the pad's
		// alternative, switched off. The pad's corner is at 100,100 and its knob sits at its middle, 150,150.
		GameObject pad = Make("Pad");
		pad.transform.position = new Vector3(100, 100, 0);
		GameObject knob = Make("Knob", pad.transform);
		knob.transform.localPosition = new Vector3(50, 50, 0);
		pad.AddComponent<VirtualPad>().joyObj = knob.transform;
		Make("SwipeLook").AddComponent<SwipeControl>().control = Control.rotation;
		GameObject swipeMove = Make("SwipeMove");
		swipeMove.AddComponent<SwipeControl>().control = Control.movement;
		swipeMove.SetActive(false);
	}

	static GameObject Make (string name, Transform parent = null) {
		GameObject go = new GameObject(name);
		// A null parent makes a root object; the constructor has already added the object to
		// Engine.objects.
		go.transform.parent = parent;
		return go;
	}

	static FPH_MainMenuButtons MenuButton (string name, string levelToLoad, Transform parent = null) {
		GameObject go = Make(name, parent);
		FPH_MainMenuButtons button = go.AddComponent<FPH_MainMenuButtons>();
		// The highlight is a child named after the button with "Highlight" appended, which Show
		// relies on to leave it out of the switched-off list.
		button.highlight = Make(name + "Highlight", go.transform);
		button.highlight.SetActive(false);
		button.levelToLoad = levelToLoad;
		button.navigationButton = go.AddComponent<ButtonNavigation>();
		button.navigationButton.thisButton = button;
		return button;
	}

	static void LinkDown (FPH_MainMenuButtons[] buttons) {
		// Links each neighbouring pair both ways; the ends stay null, so navigation does not wrap:
		// five buttons give four pairs.
		for (int i = 1; i < buttons.Length; i++) {
			buttons[i - 1].navigationButton.downButton = buttons[i].navigationButton;
			buttons[i].navigationButton.upButton = buttons[i - 1].navigationButton;
		}
	}

	static MenuButtonsManager Menu (FPH_MainMenuButtons[] buttons, FPH_MainMenuButtons backButton) {
		// Every menu scene gets its own ResolutionChanger.
		Make("ResolutionChanger").AddComponent<ResolutionChanger>();
		MenuButtonsManager menu = Make("Menu").AddComponent<MenuButtonsManager>();
		menu.buttons = buttons;
		menu.backButton = backButton;
		return menu;
	}
}
