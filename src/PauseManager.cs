/*
 * Setting IsPaused sets Time.timeScale to 0 or 1, shows or hides pauseMenu and, on pause, focuses
 * firstButton. Each Update toggles the pause on Back; while paused, it presses the focused button
 * on Start or moves focus for each direction pressed.
 */
using UnityEngine;

/// <summary>
/// Pauses the level on Cancel and drives the pause menu's buttons from keyboard and gamepad.
/// </summary>
public class PauseManager : MonoBehaviour {

	public static PauseManager instance;

	public GameObject pauseMenu;
	public UIButtonNavigation firstButton;
	UIButtonNavigation currentButton;
	bool isPaused = false;

	public bool IsPaused
	{
		get
		{
			return isPaused;
		}
		set
		{
			isPaused = value;
			Time.timeScale = isPaused ? 0 : 1;
			pauseMenu.SetActive(isPaused);
			if (isPaused) {
				SetFocusOn(firstButton);
			}
		}
	}

	void Awake() {
		instance = this;
	}

	void Update() {
		if (InputHandler.Instance.BackPressed()) {
			IsPaused = !IsPaused;
			// Returning keeps this frame's Start or direction presses off a menu that has only
			// just been shown.
			return;
		}

		if (!isPaused || currentButton == null) return;

		if (InputHandler.Instance.StartPressed()) {
			currentButton.OnPressed();
			return;
		}

		for (int i = 0; i < 4; i++) {
			if (InputHandler.Instance.MenuDirectionPressed((Direction)i)) {
				UIButtonNavigation next = currentButton.GetNextButton((Direction)i);
				if (next != null) {
					SetFocusOn(next);
				}
			}
		}
	}

	public void SetFocusOn(UIButtonNavigation button) {
		if (currentButton != null) {
			currentButton.FocusOff();
		}
		currentButton = button;
		currentButton.FocusOn();
	}
}
