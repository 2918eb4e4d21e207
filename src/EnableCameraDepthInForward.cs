using UnityEngine;

[RequireComponent(typeof(Camera))]

public class EnableCameraDepthInForward : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Set();
    }
    void Set()
    {
        // Depth is enabled only when no mode is set, so an existing mode such as DepthNormals is
        // kept. Forward rendering does not produce a depth texture unless one is asked for.
        if (GetComponent<Camera>().depthTextureMode == DepthTextureMode.None)
            GetComponent<Camera>().depthTextureMode = DepthTextureMode.Depth;
    }
}
