using UnityEngine;

/// <summary>
/// State shared across scenes: the cursor, the scene left last, and whether a system overlay has the focus.
/// </summary>
public class Platform {

	public static bool mouseIsHiden;
	public static string previousScene;
	public static Platform Current;

	public static void Initialize () {
		Current = new Platform();
	}

	public static bool IsExist () {
		return Current != null;
	}

	/// <summary>
	/// True while the game does not have the focus.
	/// </summary>
	public bool IsOverlayActive () {
		return !Application.isFocused;
	}
}
