/*
 * At Start, copies its destroyOnOtherTrigger flag onto the linked TriggerBox.
 */
using UnityEngine;

public class SetTriggerBox : MonoBehaviour 
{
	public TriggerBox triggerBox;
	public bool destroyOnOtherTrigger = true;
	
	void Start () 
	{
		triggerBox.destroyOnOtherTrigger = destroyOnOtherTrigger;
	}
}
