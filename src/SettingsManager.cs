/*
 * Holds the quality preset, resolution and fullscreen choices of a settings menu as pending values
 * beside the last accepted ones. Menu input steps the pending values and refreshes their labels.
 * ApplySettings goes straight to ApplySettings_Yes when only the preset changed. If resolution or
 * fullscreen changed, it applies them to the screen at once and shows ApplyScreen, whose countdown
 * calls ApplySettings_No unless ApplySettings_Yes hides it first. Accepting makes pending values
 * the new baseline; reverting restores the baseline screen mode and every pending value.
 */
using UnityEngine;
using System.Collections.Generic;

public class SettingsManager : MonoBehaviour {

	public MenuButtonsManager buttonsManager;
	public ApplyScreen applyScreen;
	
	public TextMesh resolutionLabel;
	public TextMesh presetLabel;
	public TextMesh fullscreenLabel;
	
	Resolution[] allRes;
	string[] presets;

	int currentPresetId, initialPresetId;
	int currentResId, initialResId;
	bool isFullscreen, initialFullscreen;

	void Start () {
		
		applyScreen.Hide();

		//Presets
		presets = QualitySettings.names;

		currentPresetId = QualitySettings.GetQualityLevel();
		initialPresetId = currentPresetId;
		UpdatePresetText();
		
		//Fullscreen
		isFullscreen = Screen.fullScreen;
		initialFullscreen = isFullscreen;
		UpdateFullscreenText();
		
		//Resolutions
		allRes = new Resolution[4];
		
		// Four sizes at 40, 60, 80 and 100 percent of the current screen; on a 1920x1080 screen,
		// index 0 is 768x432.
		allRes[0].width = Mathf.RoundToInt(Screen.width * 0.4f);
		allRes[0].height = Mathf.RoundToInt(Screen.height * 0.4f);

		allRes[1].width = Mathf.RoundToInt(Screen.width * 0.6f);
		allRes[1].height = Mathf.RoundToInt(Screen.height * 0.6f);

		allRes[2].width = Mathf.RoundToInt(Screen.width * 0.8f);
		allRes[2].height = Mathf.RoundToInt(Screen.height * 0.8f);

		allRes[3].width = Mathf.RoundToInt(Screen.width * 1f);
		allRes[3].height = Mathf.RoundToInt(Screen.height * 1f);

		// Starts on the full-size option, which matches the screen as it is now.
		currentResId = 3;
		initialResId = currentResId;
		UpdateResolutionText();

	}

	void UpdateResolutionText() {
		resolutionLabel.text = string.Format("{0}x{1}", allRes[currentResId].width, allRes[currentResId].height); 
	}
	
	void UpdateFullscreenText() {
		if (isFullscreen) {
			fullscreenLabel.text = "Yes"; 
		}
		else {
			fullscreenLabel.text = "No"; 
		}
	}
	
	void UpdatePresetText() {
		presetLabel.text = presets[currentPresetId]; 
	}

	/// <summary>
	/// Picks the option that equals the screen size exactly, otherwise the one with the smallest
	/// combined width and height difference.
	/// </summary>
	public void FindCurrentResolution () {
		int displayWidth = Screen.width;
		int displayHeight = Screen.height;
		currentResId = -1;
		List<int> widthDif = new List<int>();
		List<int> heightDif = new List<int>();
		List<int> resIds = new List<int>();

		for (int i = 0; i < allRes.Length; i++) {
			if(allRes[i].width == displayWidth && allRes[i].height == displayHeight) {
				currentResId = i;
				break;
			}
			widthDif.Add(Mathf.Abs(allRes[i].width - displayWidth));
			heightDif.Add(Mathf.Abs(allRes[i].height - displayHeight));
			resIds.Add(i);
		}

		// With options 768x432, 1152x648, 1536x864 and 1920x1080 and a 1600x900 screen, the sums
		// are 1300, 700, 100 and 500, so index 2 is chosen; with no exact match all four were
		// added, so the list index equals the option index.
		if (currentResId == -1) {
			int difference = int.MaxValue;
			int lowestId = -1;
			int objDif = 0;

			for (int i = 0; i < resIds.Count; i++) {
				objDif = widthDif[i] + heightDif[i];
				if (objDif < difference) {
					difference = objDif;
					lowestId = i;
				}
			}

			if(lowestId != -1) {
				currentResId = lowestId;
			}
			else {
				currentResId = 0;
			}
		}

		UpdateResolutionText();
	}
	
	public void NextPreset () {
		if (currentPresetId < presets.Length - 1) {
			currentPresetId += 1; 
			UpdatePresetText();
		}
	}
	
	public void PrevPreset () {
		if (currentPresetId > 0) {
			currentPresetId -= 1; 
			UpdatePresetText();
		}
	}
	
	public void NextRes () {
		if (currentResId < allRes.Length - 1) {
			currentResId += 1; 
			UpdateResolutionText();
		}
	}
	
	public void PrevRes () {
		if (currentResId > 0) {
			currentResId -= 1; 
			UpdateResolutionText();
		}
	}
	
	public void ToggleFullscreen () {
		isFullscreen = !isFullscreen; 
		UpdateFullscreenText();
	}
	
	public void ApplySettings () {
		// Resolution or fullscreen changes are applied at once but need confirmation, and focus
		// moves to button 6 on the confirm panel.
		if(currentResId != initialResId || isFullscreen != initialFullscreen) {
			Screen.SetResolution(allRes[currentResId].width, allRes[currentResId].height, isFullscreen);
			applyScreen.Show ();
			buttonsManager.SetFocusOn(buttonsManager.buttons[6]);
		}
		else {
			ApplySettings_Yes();
		}
	}
	
	public void ApplySettings_Yes()
	{
		applyScreen.Hide();
		// The quality level is set only here, so a preset change never goes through the timed
		// confirmation.
		if(currentPresetId != initialPresetId) {
			QualitySettings.SetQualityLevel(currentPresetId);
			initialPresetId = currentPresetId;
		}
		
		if(currentResId != initialResId) {
			initialResId = currentResId;
		}
		
		if(isFullscreen != initialFullscreen) {
			initialFullscreen = isFullscreen;
		}
		
		// Restarting the buttons manager resets focus before it is moved to the back button.
		buttonsManager.Start();
		buttonsManager.SetFocusOn(buttonsManager.backButton);
	}

	public void ApplySettings_No()
	{
		applyScreen.Hide();
		// Also discards a preset change that was never applied, since the quality level is left
		// unchanged.
		Screen.SetResolution(allRes[initialResId].width, allRes[initialResId].height, initialFullscreen);

		currentPresetId = initialPresetId;
		UpdatePresetText();

		currentResId = initialResId;
		UpdateResolutionText();

		isFullscreen = initialFullscreen;
		UpdateFullscreenText();
		
		buttonsManager.Start();
		buttonsManager.SetFocusOn(buttonsManager.backButton);
	}
}
