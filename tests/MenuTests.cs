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
		Program.Run("key DownArrow");
		Assert.Equal("Settings", Focused());
		Program.Run("key S");
		Program.Run("key DownArrow");
		Program.Run("button Submit");
		Assert.Equal("Credits", SceneManager.GetActiveScene().name);
		Assert.Equal("MainMenu", Platform.previousScene);
		Program.Run("button Cancel");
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
		last.downButton = first;
		last.CreateFocusList();
		Find("Controls").SetActive(false);
		Find("Credits").SetActive(false);
		Find("Social").SetActive(false);
		Assert.Null(first.GetNextButton(Direction.DOWN));
	}
}
