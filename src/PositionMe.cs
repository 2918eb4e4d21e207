using UnityEngine;

/// <summary>
/// Holds a transform reference and does nothing on its own.
/// </summary>
public class PositionMe : MonoBehaviour
{
    public Transform mytrans;
    // Start is called before the first frame update
    void Start()
    {
    }
}
