/*
 * Turns this object about the Y axis toward one of two yaw angles, from and to, at a fixed rate.
 * Trigger zones tagged RotateTo and RotateBack set RotateMe, and Update chases the matching angle
 * each frame.
 */
using UnityEngine;

public class RandomEnemyRotation : MonoBehaviour
{
    private Transform fromAngle;
    private Transform toAngle;
    public GameObject RotateBackTrigger;
    public float to;
    public float from;
    public bool RotateMe = false;
    // Start is called before the first frame update
    void Start()
    {
        // Starts at a yaw of -120 degrees whatever from is set to.
        transform.rotation = Quaternion.Euler(0, -120,0);
    }

    // Update is called once per frame
    void Update()
    {
        if(RotateMe==true)
        {
            Quaternion nStart = transform.rotation;
            Quaternion nEndRotation = Quaternion.Euler(0, to, 0);
            // RotateTowards limits the turn to 350 degrees per second, about 5.8 degrees per frame
            // at 60 frames per second. It stops at the target without overshooting.
            transform.rotation = Quaternion.RotateTowards(nStart, nEndRotation, Time.deltaTime * 350f);
        }


        if(RotateMe==false)
        {
            Quaternion nStart = transform.rotation;
            Quaternion nEndRotation = Quaternion.Euler(0, from, 0);
            transform.rotation = Quaternion.RotateTowards(nStart, nEndRotation, Time.deltaTime * 350f);
        }
    }


    public void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("RotateTo"))
        {
            // Entering a RotateTo zone turns on the object that carries the return trigger.
            RotateBackTrigger.SetActive(true);
            
        }
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("RotateTo"))
        {
            // Stay callbacks re-set the flag on every physics step while the object overlaps a
            // zone.
            RotateMe = true;
        }

        if (other.CompareTag("RotateBack"))
        {
            RotateMe = false;
        }
    }
}
