/*
 * Keeps enemySmash active while a collider tagged NetsArea is inside this trigger and deactivates
 * it when that collider leaves. Other tags change nothing.
 */
using UnityEngine;

public class EnemySmashTrigger : MonoBehaviour
{
    public GameObject enemySmash;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("NetsArea"))
        {

            enemySmash.SetActive(true);
        }
    }


    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("NetsArea"))
        {
            enemySmash.SetActive(false);
        }
    }
}
