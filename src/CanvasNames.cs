/*
 * Shows canvasCurrent while an object tagged Player is inside this object's trigger, and hides it
 * when that object leaves.
 */
using UnityEngine;

public class CanvasNames : MonoBehaviour
{
    public GameObject canvasCurrent;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            canvasCurrent.SetActive(true);
        }
       

    }
    public void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            canvasCurrent.SetActive(false);

        }
       
    }
    /// <summary>
    /// This runs every physics step during contact, so the canvas is switched back on if something
    /// else hid it while the player is still inside.
    /// </summary>
    public void OnTriggerStay(Collider other)
    {

        if (other.CompareTag("Player"))
        {
            canvasCurrent.SetActive(true);
        }
    }

}
