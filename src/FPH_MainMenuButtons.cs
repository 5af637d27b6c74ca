using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// A 3D menu button: shows its highlight while focused and, released after a press, runs onClick and opens
/// levelToLoad when it is set.
/// </summary>
public class FPH_MainMenuButtons : MonoBehaviour {

	public ButtonNavigation navigationButton;
	public GameObject highlight;
	public string levelToLoad;
	public UnityEvent onClick = new UnityEvent();
	bool isPressed = false;

	public bool IsEnabled () {
		return gameObject.activeInHierarchy;
	}

	public void FocusOn () {
		highlight.SetActive(true);
	}

	public void FocusOff () {
		highlight.SetActive(false);
	}

	public void HandleButtonDown () {
		isPressed = true;
	}

	public void HandleButtonUp () {
		if (!isPressed) return;
		isPressed = false;

		onClick.Invoke();
		if (!string.IsNullOrEmpty(levelToLoad)) {
			// The menu that is opened next focuses the button leading back to this scene.
			Platform.previousScene = SceneManager.GetActiveScene().name;
			SceneManager.LoadScene(levelToLoad);
		}
	}
}
