/*
 * Launches its Rigidbody once at Start with a random velocity.
 */
using UnityEngine;

public class RandomForce : MonoBehaviour
{
    private Rigidbody rb;
    public float upForce = 1.0f;
    public float sideForce = .1f;
    void Start()
    {
        // Integer Random.Range excludes its maximum, so x and z fall from -200 to 199 and y from
        // 50 to 299.
        float x = Random.Range(-200, 200) ;
        float y = Random.Range(50, 300) ;
        float z = Random.Range(-200, 200) ;

        Vector3 force = new Vector3(x, y, z);
        GetComponent<Rigidbody>().velocity = force;
    }
}
