/*
 * Moves keyboard and controller focus across a fixed set of menu buttons, one of which is current
 * at a time. Start clears focus on every button and picks the starting one from the scene the
 * player came from. Update then reads submit, cancel and direction input from InputHandler each
 * frame and stops after the first of these that fires. Directions move focus along each button's
 * navigation links; on the settings screen, left and right also step the focused SettingsManager
 * value.
 */
using UnityEngine;

public class MenuButtonsManager : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake, so the last manager to wake is the one reachable here.
	/// </summary>
	public static MenuButtonsManager instance;

	public FPH_MainMenuButtons[] buttons;
	FPH_MainMenuButtons currentButton;
	bool inputEnabled = true;

	public bool checkPreviousScene;

	public FPH_MainMenuButtons backButton;

	public bool updateSettings;
	public SettingsManager settingsManager;

	public bool InputEnabled
	{
		get
		{
			return inputEnabled;
		}
		set
		{
			inputEnabled = value;
		}
	}

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Public because SettingsManager calls it again after settings are accepted or reverted, to
	/// reset focus.
	/// </summary>
	public void Start () {
		inputEnabled = true;

		DefocusAllButtons();

		// The buttons array order must match these cases: 0 level select, 1 settings, 2 any
		// controls scene, 3 credits, 4 social.
		if(checkPreviousScene == true && string.IsNullOrEmpty(Platform.previousScene) == false)
		{
			switch(Platform.previousScene)
			{
				case "LevelSelect":
				{
					currentButton = buttons[0];
					break;
				}
				case "Settings":
				{
					currentButton = buttons[1];
					break;
				}
				case "Controls":
				case "KeyboardControls":
				case "XboxControls":
				{
					currentButton = buttons[2];
					break;
				}
				case "Credits":
				{
					currentButton = buttons[3];
					break;
				}
				case "Social":
				{
					currentButton = buttons[4];
					break;
				}
				default:
				{
					currentButton = buttons[0];	//Default to new game
					break;
				}
			}
		}
		else
		{
			currentButton = buttons[0];	//Default to new game
		}

		currentButton.FocusOn();
	}

	void DefocusAllButtons() {
		for (int i=0; i < buttons.Length; i++)
		{
			buttons[i].FocusOff();
		}
	}

	public void SetFocusOn(FPH_MainMenuButtons button) {
		if (currentButton != null) {
			currentButton.FocusOff();
		}
		currentButton = button;
		currentButton.FocusOn();
	}
	void Update() {
		if (!inputEnabled) return;
		
		if (Platform.Current.IsOverlayActive() )
		{
			return;
		}

		//Button pressed
		bool start = InputHandler.Instance.StartPressed();
		if (start) {
			StartPressed();
			return;
		}
		
		//Back Button
		bool back = InputHandler.Instance.BackPressed();
		if (back) {
			BackPressed();
			return;
		}



		//Menu Direction Pressed
		bool[] dirPressed = new bool[4];
		// All four directions are polled before any is handled, so each pressed one starts its own
		// cooldown, and two pressed together both move focus.
		bool anyDirectionIsPressed = false;
		for (int i = 0; i < dirPressed.Length; i++) {
			dirPressed[i] = InputHandler.Instance.MenuDirectionPressed((Direction)i);
			if (dirPressed[i]) {
				anyDirectionIsPressed = true;
			}
		}
		if (anyDirectionIsPressed) {
			for (int i = 0; i < dirPressed.Length; i++) {
				if (dirPressed[i]) {
					DirectionPressed((Direction)i);
				}
			}
		}
	}

	void StartPressed () {
		if (currentButton != null) {
			currentButton.HandleButtonDown();
			// Down and up are sent together so one submit acts as a full click.
			currentButton.HandleButtonUp();
		}
	}

	void BackPressed () {
		if (backButton != null) {
			SetFocusOn(backButton);
			backButton.HandleButtonDown();
			backButton.HandleButtonUp();
		}
	}

	void DirectionPressed(Direction dir) {

		if (currentButton != null  && currentButton.navigationButton != null) {

			// Here buttons 0, 1 and 2 are the preset, resolution and fullscreen rows; left or
			// right changes the value, and focus still moves afterwards.
			if (updateSettings) {
				if (dir == Direction.LEFT) {
					if (currentButton == buttons[0]) {
						settingsManager.PrevPreset();
					}
					if (currentButton == buttons[1]) {
						settingsManager.PrevRes();
					}
					if (currentButton == buttons[2]) {
						settingsManager.ToggleFullscreen();
					}
				}
				else if (dir == Direction.RIGHT) {
					if (currentButton == buttons[0]) {
						settingsManager.NextPreset();
					}
					if (currentButton == buttons[1]) {
						settingsManager.NextRes();
					}
					if (currentButton == buttons[2]) {
						settingsManager.ToggleFullscreen();
					}
				}
			}

					
			ButtonNavigation next = currentButton.navigationButton.GetNextButton(dir);
			
			if (next != null) {
				InputHandler.Instance.HideMouseCursor();
				SetFocusOn(next.thisButton);
			}
		}
	}
}
