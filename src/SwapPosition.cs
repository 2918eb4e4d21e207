using UnityEngine;

public class SwapPosition : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// These values are set in the Inspector; this class itself never reads them.
    /// </summary>
    public float x = 2.62f;
    public float y = 1.54f;
    public float z;
   
}
