/*
 * Turns an object on or off by the order in which two trigger zones with ids 0 and 1 are entered:
 * 0 then 1 turns it on, 1 then 0 turns it off.
 */
using UnityEngine;
using System.Collections.Generic;

public class AreaSwitch : MonoBehaviour 
{
	public GameObject objToActivate;
	List<int> triggerEnter = new List<int>();

	public void OnAreaTriggerEnter (int id) {
		if(!triggerEnter.Contains(id)) {
			triggerEnter.Add (id);
		}

		if (triggerEnter.Count == 2) {
			if (triggerEnter[0] == 0 && triggerEnter[1] == 1) {
				objToActivate.SetActive(true);
				// Removes the value 0, not index 0, so id 1 stays as the first entry of the next
				// pair.
				triggerEnter.Remove(0);
			}
			else if (triggerEnter[0] == 1 && triggerEnter[1] == 0) {
				objToActivate.SetActive(false);
				triggerEnter.Remove(1);
			}
		}
	}

	public void OnAreaTriggerExit (int id) {

	}
}
