/*
 * Extends the UI Button so menus can move focus by direction through the selectOn neighbours in
 * its Navigation settings. Awake reads the four neighbours once, and GetNextButton walks in the
 * requested direction until it finds an enabled button. It returns null at a dead end or on coming
 * back to the start. FocusOn and FocusOff set the selected look directly, and hovering with a
 * visible cursor passes focus to PauseManager.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI; // Required when Using UI elements.
using System.Collections.Generic;

public class UIButtonNavigation : Button {

	public UIButtonNavigation leftButton, upButton, rightButton, downButton;
	protected List<UIButtonNavigation> focusDirection;
	protected bool isFocused = false;
	
	protected override void Awake () {

		CreateFocusList();
	}
		
	public void CreateFocusList() {
		focusDirection = new List<UIButtonNavigation>();
		// A neighbour that is not a UIButtonNavigation is stored as null, which ends any walk in
		// that direction.
		focusDirection.Add(navigation.selectOnLeft as UIButtonNavigation);
		focusDirection.Add(navigation.selectOnUp as UIButtonNavigation);
		focusDirection.Add(navigation.selectOnRight as UIButtonNavigation);
		focusDirection.Add(navigation.selectOnDown as UIButtonNavigation);
	}

	public UIButtonNavigation GetNextButton(Direction dir) {
		return CheckButton(this, this, dir);
	}

	UIButtonNavigation CheckButton(UIButtonNavigation startBtn, UIButtonNavigation focusBtn, Direction dir) {

		if (focusBtn == null) {
			return null;
		}

		UIButtonNavigation btn = focusBtn.focusDirection[(int)dir];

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


	/// <summary>
	/// Always true, so CheckButton returns the direct neighbour without walking further.
	/// </summary>
	public bool IsEnabled () {
		return true;
	}
	
	public void FocusOn () {
		isFocused = true;
		OnSelect(null);
	}
	
	public void FocusOff () {
		isFocused = false;
		OnDeselect(null);
	}

	public void OnPressed () {
		onClick.Invoke();
	}

    public override void OnPointerEnter(PointerEventData eventData)
    {
		if (!Cursor.visible)
			return;

		if (!IsEnabled())
			return;

		PauseManager.instance.SetFocusOn(this);
    }

	public override void OnPointerExit(PointerEventData eventData)
	{
	}
}
