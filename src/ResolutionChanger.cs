/*
 * On Awake, initializes Platform unless it already exists.
 */
using UnityEngine;

public class ResolutionChanger : MonoBehaviour {
    public float resScale = 0.5f;
	
	void Awake () {

		if(Platform.IsExist() == false)
		{
			Platform.Initialize();
		}
	}
}
