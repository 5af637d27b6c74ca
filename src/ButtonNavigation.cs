/*
 * Links menu buttons by direction and finds the next enabled button in a direction, passing over
 * disabled ones by following the same direction on from each.
 */
using UnityEngine;
using System.Collections.Generic;

public class ButtonNavigation : MonoBehaviour {

	public FPH_MainMenuButtons thisButton;
	public ButtonNavigation leftButton, upButton, rightButton, downButton;
	protected List<ButtonNavigation> focusDirection;
	protected bool isFocused = false;

	void Awake () {
		CreateFocusList();
	}
		
	/// <summary>
	/// CheckButton indexes this list by (int)Direction, so the add order must line up with the
	/// enum's values.
	/// </summary>
	public void CreateFocusList() {
		focusDirection = new List<ButtonNavigation>();
		focusDirection.Add(leftButton);
		focusDirection.Add(upButton);
		focusDirection.Add(rightButton);
		focusDirection.Add(downButton);
	}

	public ButtonNavigation GetNextButton(Direction dir) {
		return CheckButton(this, this, dir);
	}

	ButtonNavigation CheckButton(ButtonNavigation startBtn, ButtonNavigation focusBtn, Direction dir) {

		if (focusBtn == null) {
			return null;
		}

		ButtonNavigation btn = focusBtn.focusDirection[(int)dir];

		// Coming back to the starting button means the chain looped with nothing enabled, so there
		// is no target.
		if (startBtn == btn) {
			return null;
		}

		if (btn != null) {
			if(!btn.IsEnabled()) {
				btn = CheckButton(startBtn, btn, dir);
			}
			return btn;
		}

		return null;
	}


	public bool IsEnabled () {
		return thisButton.IsEnabled();
	}
}
