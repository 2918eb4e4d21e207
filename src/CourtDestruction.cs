using UnityEngine;

/// <summary>
/// Swaps the intact court for the low destroyed court the first time the ball enters the trigger.
/// </summary>
public class CourtDestruction : MonoBehaviour
{
    public GameObject normalCourt;
    public GameObject destroyedCourtLow;
    public bool destroyedActive = false;
    // Start is called before the first frame update
    void Start()
    {
        normalCourt.SetActive(true);

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // destroyedActive latches, so later ball entries do nothing.
        if (other.CompareTag("Ball") && destroyedActive == false)
        {
            normalCourt.SetActive(false);
            destroyedCourtLow.SetActive(true);
            Debug.Log("Low je aktivan");
            destroyedActive = true;
        }
    
    }
}
