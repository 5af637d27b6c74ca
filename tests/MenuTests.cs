/*
 * Starts the MainMenu or Settings scene in each test and drives it with key, button, mouse, axis
 * and wait commands, reading focus through Focused or calling ButtonNavigation directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The menus of the example's scenes, driven by keys and buttons.
/// </summary>
public class MenuTests : GameTest {

	[Fact]
	public void MainMenuMovesFocusOpensTheSceneAndFocusesItsButtonOnReturn () {
		Program.Start("MainMenu");
		Assert.Equal("LevelSelect", Focused());
		Run("key DownArrow");
		Assert.Equal("Settings", Focused());
		Run("key S");
		Run("key DownArrow");
		// Opening Credits records MainMenu as the previous scene, and Cancel returns with focus on
		// the Credits button.
		Run("button Submit");
		Assert.Equal("Credits", SceneManager.GetActiveScene().name);
		Assert.Equal("MainMenu", Platform.previousScene);
		Run("button Cancel");
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Assert.Equal("Credits", Focused());
	}

	[Fact]
	public void NavigationSkipsDisabledButtonsAndGivesNoMoveWhenTheChainLoopsBack () {
		Program.Start("MainMenu");
		ButtonNavigation first = Find("LevelSelect").GetComponent<ButtonNavigation>();
		Find("Settings").SetActive(false);
		Assert.Same(Find("Controls").GetComponent<ButtonNavigation>(), first.GetNextButton(Direction.DOWN));

		ButtonNavigation last = Find("Social").GetComponent<ButtonNavigation>();
		// Looping Social back to LevelSelect and rebuilding the list, then disabling every other
		// button, makes moving down reach only the start, which gives null.
		last.downButton = first;
		last.CreateFocusList();
		Find("Controls").SetActive(false);
		Find("Credits").SetActive(false);
		Find("Social").SetActive(false);
		Assert.Null(first.GetNextButton(Direction.DOWN));
	}

	static string Text (string name) {
		return Find(name).GetComponent<TextMesh>().text;
	}

	[Fact]
	public void SettingsApplyAPresetAtOnceAndARevertOrConfirmAResolutionChange () {
		Program.Start("Settings");
		// A quality preset applies at once, level 4, with no confirm screen.
		Run("key RightArrow", "key DownArrow", "key DownArrow", "key DownArrow", "button Submit");
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		Assert.False(Find("ApplyScreen").activeSelf);

		// A resolution change instead opens the confirm screen with Yes focused and reverts to
		// 1920x1080 after the 10-second countdown.
		Run("key UpArrow", "key UpArrow", "key UpArrow", "key LeftArrow", "key DownArrow", "key DownArrow", "button Submit");
		Assert.Equal(1536, Screen.width);
		Assert.Equal(864, Screen.height);
		Assert.Equal("Reverting to previous display\nsettings in 10 seconds", Text("Countdown"));
		Assert.Equal("Yes", Focused());
		Run("wait 10");
		Assert.Equal(1920, Screen.width);
		Assert.Equal("1920x1080", Text("ResolutionLabel"));
		Assert.False(Find("ApplyScreen").activeSelf);

		Run("key UpArrow", "key UpArrow", "key LeftArrow", "key DownArrow", "button Submit", "button Submit", "wait 11");
		Assert.Equal("No", Text("FullscreenLabel"));
		Assert.False(Screen.fullScreen);
		Assert.Equal("Back", Focused());
	}

	[Fact]
	public void FindCurrentResolutionPicksTheExactEntryElseTheNearest () {
		Program.Start("Settings");
		SettingsManager settings = Find("SettingsManager").GetComponent<SettingsManager>();
		// 1500x850 has no entry, so the nearest, 1536x864, is shown.
		Screen.SetResolution(1152, 648, true);
		settings.FindCurrentResolution();
		Assert.Equal("1152x648", Text("ResolutionLabel"));
		Screen.SetResolution(1500, 850, true);
		settings.FindCurrentResolution();
		Assert.Equal("1536x864", Text("ResolutionLabel"));
	}

	[Fact]
	public void CursorHidesOnKeysShowsOnAMouseMoveAndAHeldDirectionRepeatsAfterTheColdown () {
		Program.Start("MainMenu");
		// The move to 5 5 keeps the cursor hidden and the move to 20 5 shows it; with a joystick
		// on it hides again between 1.9 and 2.1 s.
		Run("key DownArrow");
		Assert.False(Cursor.visible);
		Run("mouse 5 5");
		Assert.False(Cursor.visible);
		Run("mouse 20 5");
		Assert.True(Cursor.visible);
		Run("joystick on", "mouse 40 5", "wait 1.9");
		Assert.True(Cursor.visible);
		Run("wait 0.2");
		Assert.False(Cursor.visible);

		Run("axis Vertical -1", "wait 0.2");
		Assert.Equal("Controls", Focused());
		Run("wait 0.1");
		Assert.Equal("Credits", Focused());
	}

	[Fact]
	public void PlatformIsInitializedOnceAndMenusIgnoreInputWhileAnOverlayHasTheFocus () {
		Program.Start("MainMenu");
		Platform platform = Platform.Current;
		// Loading a scene keeps the same Platform, and with window focus off a Submit does
		// nothing.
		Run("scene Credits");
		Assert.Same(platform, Platform.Current);
		Run("focus off", "button Submit");
		Assert.Equal("Credits", SceneManager.GetActiveScene().name);
	}
}
