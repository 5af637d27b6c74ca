/*
 * Shows a confirmation panel with a ten-second countdown after display settings change. If Hide is
 * not called before the countdown ends, the coroutine reverts the settings through
 * SettingsManager.ApplySettings_No.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class ApplyScreen : MonoBehaviour {

	public SettingsManager settingsManager;

	public GameObject parentObj;
	public TextMesh resetInText;

	public void Show () {
		parentObj.SetActive(true);
		StopCoroutine("Wait");
		StartCoroutine("Wait");
	}

	public void Hide () {
		StopCoroutine("Wait");
		parentObj.SetActive(false);
	}

	IEnumerator Wait () {
		int seconds = 10;
		float time = seconds;
		resetInText.text = "Reverting to previous display" + '\n' + string.Format("settings in {0} seconds", seconds);
		do {
			yield return null;
			time -= Time.unscaledDeltaTime;
			// Drops the shown count once a full second has passed since the last drop, e.g. when
			// time falls from 9.01 to 8.98, 8.98 < 9 and seconds goes from 10 to 9.
			if (time < seconds - 1) {
				seconds--;
				if(seconds > 0) {
					resetInText.text = "Reverting to previous display" + '\n' + string.Format("settings in {0} seconds", seconds);
				}
			}
		}while( time > 0.0f);
		settingsManager.ApplySettings_No();
	}
}
