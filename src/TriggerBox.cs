using UnityEngine;

/// <summary>
/// Destroys its object when something enters it, if destroyOnOtherTrigger is set.
/// </summary>
public class TriggerBox : MonoBehaviour {

	public bool destroyOnOtherTrigger;

	void OnTriggerEnter () {
		if (destroyOnOtherTrigger) {
			Destroy(gameObject);
		}
	}
}
