using UnityEngine;
using System.Collections;

public class InputHandler : MonoBehaviour {

	static InputHandler instance;
	public static InputHandler Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(InputHandler)) as InputHandler;
				//if none exists create one!
				if (instance == null) {
					GameObject singleton = new GameObject("InputHandler");
					instance = singleton.AddComponent<InputHandler>();
				}
			}
			return instance;
		}
	}

	Vector3 prevMousePosition;
	public float menuColdown = 0.25f;
	bool[] axisColdown = new bool[4];
	float[] currAxisTime = new float[4];

	void Awake () {
		//Init
		axisColdown = new bool[4];
		currAxisTime = new float[4];

		if (Platform.mouseIsHiden) {
			HideMouseCursor();
		}
		else {
			ShowMouseCursor();
		}
	}

	//Public functions
	public void HideMouseCursor () {
		Cursor.visible = false; 
		prevMousePosition = Input.mousePosition;
		StopCoroutine("HideCursorDelay");
		Platform.mouseIsHiden = true;
	}

	public void ShowMouseCursor () {
		Cursor.visible = true;
		prevMousePosition = Input.mousePosition;
		StopCoroutine("HideCursorDelay");
		if (Input.GetJoystickNames().Length > 0) {
			StartCoroutine("HideCursorDelay");
		}
		Platform.mouseIsHiden = false;
	}

	IEnumerator HideCursorDelay () {
		float startTime = 0;
		do {
			yield return null;
			startTime += Time.unscaledDeltaTime;
		}while(startTime < 2);

		HideMouseCursor();
	}

	void UpdateMouseCursor () {
		if (Vector3.Distance(prevMousePosition, Input.mousePosition) > 10)
			ShowMouseCursor();
	}

	void Update () {
		UpdateMouseCursor();
	}

	void LateUpdate () {
		UpdateAxisColdown();
	}

	void UpdateAxisColdown () {
		for (int i = 0; i < 4; i++) {
			if (axisColdown[i]) {
				if (!DirectionPressed((Direction)i)) {
					ResetAxisColdown((Direction)i);
				}
				//Wait before starting repeat input, scroll
				else {
					currAxisTime[i] += Time.unscaledDeltaTime;
					if (currAxisTime[i] >= menuColdown) {
						ResetAxisColdown((Direction)i);
					}
				}
			}
		}
	}

	void SetAxisOnColdown (Direction dir) {
		int i = (int)dir;
		axisColdown[i] = true;
		currAxisTime[i] = 0;
	}
	
	public void ResetAxisColdown (Direction dir) {
		int i = (int)dir;
		axisColdown[i] = false;
		currAxisTime[i] = 0;
	}

	public void ResetAllAxisColdowns () {
		for (int i = 0; i < 4; i++) {
			axisColdown[i] = false;
			currAxisTime[i] = 0;
		}
	}

	public bool DirectionPressed (Direction dir) {
		switch (dir) {
		case Direction.LEFT: return LeftPressed();
		case Direction.RIGHT: return RightPressed();
		case Direction.UP: return UpPressed();
		case Direction.DOWN: return DownPressed();
		}
		return false;
	}

	public bool MenuDirectionPressed (Direction dir) {
		if (!axisColdown[(int)dir]) {
			bool isPressed = DirectionPressed(dir);
			if (isPressed)
				SetAxisOnColdown(dir);
			return isPressed;
		}

		return false;
	}

	public bool StartPressed () {
		return Input.GetButtonDown("Submit");
	}
	
	public bool BackPressed () {
		return Input.GetButtonDown("Cancel");
	}
	
	public bool LeftPressed () {
		bool xbox = false;
		#if UNITY_STANDALONE_OSX
		//Axis on Xbox Controller (DPAD) OSX doesn't seem to always work
		xbox = Input.GetAxis("DPADHorizontal") < -0.8f;
		#else
		//Axis on Xbox Controller (DPAD)
		xbox = Input.GetAxis("DPADHorizontal") < -0.8f;
		#endif

		//Keyboard, Arrow
		bool key = xbox || Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetAxis ("Horizontal") < -0.8f;//3rd party controller stick axis
		
		return key;
	}
	
	public bool RightPressed () {
		bool xbox = false;
		#if UNITY_STANDALONE_OSX
		//Axis on Xbox Controller (DPAD) OSX doesn't seem to always work
		xbox = Input.GetAxis("DPADHorizontal") > 0.8f;
		#else
		//Axis on Xbox Controller (DPAD)
		xbox = Input.GetAxis("DPADHorizontal") > 0.8f;
		#endif

		//Keyboard, Arrow
		bool key = xbox || Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetAxis ("Horizontal") > 0.8f;//3rd party controller stick axis
		
		return key;
	}
	
	public bool UpPressed () {
		bool xbox = false;
		#if UNITY_STANDALONE_OSX
		//Axis on Xbox Controller (DPAD) OSX doesn't seem to always work
		xbox = Input.GetAxis("DPADVertical") > 0.8f;
		#else
		//Axis on Xbox Controller (DPAD)
		xbox = Input.GetAxis("DPADVertical") > 0.8f;
		#endif

		//Keyboard, Arrow
		bool key = xbox || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetAxis ("Vertical") > 0.8f;//3rd party controller stick axis
		
		return key;
	}
	
	public bool DownPressed () {
		bool xbox = false;
		#if UNITY_STANDALONE_OSX
		//Axis on Xbox Controller (DPAD) OSX doesn't seem to always work
		xbox = Input.GetAxis("DPADVertical") < -0.8f;
		#else
		//Axis on Xbox Controller (DPAD)
		xbox = Input.GetAxis("DPADVertical") < -0.8f;
		#endif

		//Keyboard, Arrow
		bool key = xbox || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow) || Input.GetAxis ("Vertical") < -0.8f;//3rd party controller stick axis
		
		return key;
	}
}
