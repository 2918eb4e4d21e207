using UnityEngine;

/// <summary>
/// Enables a ceiling collider once the ball reaches this trigger.
/// </summary>
public class CellingNextFloor : MonoBehaviour
{
    public GameObject cellingCollider;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Ball"))
        {
            // Nothing here turns it off again, so it stays active after the first touch.
            cellingCollider.SetActive(true);
        }
    }
}
