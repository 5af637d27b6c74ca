/*
 * Passes this trigger's enter and exit events on to an AreaSwitch, along with its id.
 */
using UnityEngine;

public class AreaSwitchTrigger : MonoBehaviour {

	public int id;
	public AreaSwitch areaSwitch;

	void OnTriggerEnter () {
		areaSwitch.OnAreaTriggerEnter(id);
	}

	void OnTriggerExit () {
		areaSwitch.OnAreaTriggerExit(id);
	}
}
