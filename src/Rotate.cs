using UnityEngine;

/// <summary>
/// Turns by a fixed number of degrees per frame, so the speed depends on the frame rate.
/// </summary>
public class Rotate : MonoBehaviour
{
   
    public float Yspeed = 5.0f;
    public float Xspeed = 5.0f;
    public float Zspeed = 5.0f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Xspeed, Yspeed, Zspeed);
    }
}
