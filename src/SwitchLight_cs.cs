/*
 * Toggles a light when the player left-clicks the phone's box collider while the game is not
 * paused, casting a ray from the main camera through the cursor.
 */
using UnityEngine;

public class SwitchLight_cs : MonoBehaviour {

	public Light LuceLight;
	public GameObject phone;
	BoxCollider thisCollider;

	void Start () {
		// Flips the light's state set in the scene, so a light enabled in the editor starts off.
		LuceLight.enabled = !LuceLight.enabled;
	}

	void Update () {

		if (PauseManager.instance != null && PauseManager.instance.IsPaused == false && Input.GetMouseButtonDown(0))
		{
			Vector2 mousePos = Input.mousePosition;
			Camera mainCamera = Camera.main;
			if (mainCamera == null)
			{
				Debug.LogWarning("Main Camera cannot be found. Select a camera, look for the tag section in the inspector panel and select a MainCamera tag.");
				return;
			}
			Ray ray = mainCamera.ScreenPointToRay(mousePos);
			
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit)){
				
				thisCollider = phone.GetComponent<BoxCollider>();
				
				if (hit.collider == thisCollider) {
					LuceLight.enabled = !LuceLight.enabled;
				}
			}
		}
	}

}
