/*
 * Toggles two camera objects around this trigger. While a Ball-tagged collider enters, the
 * player-side camera is active and the enemy-side one is off; when it exits, the two swap.
 */
using UnityEngine;

public class CameraTrigger : MonoBehaviour
{
    public GameObject CameraPlayerSide;
    public GameObject CameraEnemySide;
    void Start()
    {

    }

    void Update()
    {
        
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Ball"))
        {

            CameraPlayerSide.SetActive(true);
            CameraEnemySide.SetActive(false);
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Ball"))
        {
            CameraPlayerSide.SetActive(false);
            CameraEnemySide.SetActive(true);

        }
    }
}
