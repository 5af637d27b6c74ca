using UnityEngine;

/// <summary>
/// Builds the game's scenes in code, wiring the scripts as the editor's scenes would.
/// </summary>
public static class Scenes {

	public static void Register () {
		Engine.scenes["MainMenu"] = MainMenu;
		Engine.scenes["Settings"] = Settings;
		foreach (string name in new[] { "LevelSelect", "Controls", "Credits", "Social" }) {
			Engine.scenes[name] = BackScreen;
		}
	}

	/// <summary>
	/// Five buttons linked up and down, each opening its scene; coming back focuses the one left by.
	/// </summary>
	static void MainMenu () {
		FPH_MainMenuButtons[] buttons = {
			MenuButton("LevelSelect", "LevelSelect"), MenuButton("Settings", "Settings"), MenuButton("Controls", "Controls"),
			MenuButton("Credits", "Credits"), MenuButton("Social", "Social")
		};
		LinkDown(buttons);
		Menu(buttons, null).checkPreviousScene = true;
	}

	/// <summary>
	/// A plain screen whose one button, also its back button, opens the main menu.
	/// </summary>
	static void BackScreen () {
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
		FPH_MainMenuButtons[] rows = {
			MenuButton("Preset", null), MenuButton("Resolution", null), MenuButton("Fullscreen", null),
			MenuButton("Apply", null), MenuButton("Back", "MainMenu")
		};
		LinkDown(rows);
		rows[3].onClick.AddListener(settings.ApplySettings);

		settings.applyScreen = settings.gameObject.AddComponent<ApplyScreen>();
		settings.applyScreen.settingsManager = settings;
		settings.applyScreen.parentObj = Make("ApplyScreen");
		settings.applyScreen.resetInText = Make("Countdown", settings.applyScreen.parentObj.transform).AddComponent<TextMesh>();
		FPH_MainMenuButtons no = MenuButton("No", null, settings.applyScreen.parentObj.transform);
		FPH_MainMenuButtons yes = MenuButton("Yes", null, settings.applyScreen.parentObj.transform);
		no.navigationButton.rightButton = yes.navigationButton;
		yes.navigationButton.leftButton = no.navigationButton;
		no.onClick.AddListener(settings.ApplySettings_No);
		yes.onClick.AddListener(settings.ApplySettings_Yes);

		settings.buttonsManager = Menu(new[] { rows[0], rows[1], rows[2], rows[3], rows[4], no, yes }, rows[4]);
		settings.buttonsManager.updateSettings = true;
		settings.buttonsManager.settingsManager = settings;
	}

	static GameObject Make (string name, Transform parent = null) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	static FPH_MainMenuButtons MenuButton (string name, string levelToLoad, Transform parent = null) {
		GameObject go = Make(name, parent);
		FPH_MainMenuButtons button = go.AddComponent<FPH_MainMenuButtons>();
		button.highlight = Make(name + "Highlight", go.transform);
		button.highlight.SetActive(false);
		button.levelToLoad = levelToLoad;
		button.navigationButton = go.AddComponent<ButtonNavigation>();
		button.navigationButton.thisButton = button;
		return button;
	}

	static void LinkDown (FPH_MainMenuButtons[] buttons) {
		for (int i = 1; i < buttons.Length; i++) {
			buttons[i - 1].navigationButton.downButton = buttons[i].navigationButton;
			buttons[i].navigationButton.upButton = buttons[i - 1].navigationButton;
		}
	}

	static MenuButtonsManager Menu (FPH_MainMenuButtons[] buttons, FPH_MainMenuButtons backButton) {
		Make("ResolutionChanger").AddComponent<ResolutionChanger>();
		MenuButtonsManager menu = Make("Menu").AddComponent<MenuButtonsManager>();
		menu.buttons = buttons;
		menu.backButton = backButton;
		return menu;
	}
}
