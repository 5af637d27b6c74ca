using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: they share the stand-in's static state, so each starts the game's statics afresh.
/// </summary>
public abstract class GameTest {

	protected GameTest () {
		Platform.previousScene = null;
		Platform.mouseIsHiden = false;
	}

	protected static void Run (params string[] lines) {
		foreach (string line in lines) Program.Run(line);
	}

	protected static GameObject Find (string name) {
		return Engine.Find(name);
	}

	/// <summary>
	/// The menu button whose highlight is shown.
	/// </summary>
	protected static string Focused () {
		GameObject focused = Engine.objects.Find(go => go.GetComponent<FPH_MainMenuButtons>() != null && go.GetComponent<FPH_MainMenuButtons>().highlight.activeSelf);
		return focused == null ? null : focused.name;
	}
}
