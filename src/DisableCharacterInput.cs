/*
 * On Start, disables the first vp_FPInput found in the scene, if there is one.
 */
using UnityEngine;

public class DisableCharacterInput : MonoBehaviour {
    public void Start()
    {
        vp_FPInput vp_FPInput = FindObjectOfType<vp_FPInput>();

        if (vp_FPInput != null)
        {
            vp_FPInput.enabled = false;
        }
    }
}
