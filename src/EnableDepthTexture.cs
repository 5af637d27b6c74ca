/*
 * Makes the attached camera render a depth texture while this component is enabled, including in
 * edit mode, and switches it off again when disabled.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
    public class EnableDepthTexture : MonoBehaviour
{

    public bool EnableInEditor = true;

    private void Update()
    {
        
    }

    void OnEnable()
    {
        GetComponent<Camera>().depthTextureMode = DepthTextureMode.Depth;
    }

    void OnDisable()
    {
        GetComponent<Camera>().depthTextureMode = DepthTextureMode.None;
    }
}
