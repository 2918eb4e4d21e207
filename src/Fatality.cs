using UnityEngine;

/// <summary>
/// Drops the game to 20% speed when a player enters this trigger.
/// </summary>
public class Fatality : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Nothing in this class restores timeScale.
            Time.timeScale = 0.2f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
