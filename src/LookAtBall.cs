/*
 * Turns this object about its vertical axis to face target, keeping its own height so it never
 * tilts. target must be set before Update runs.
 */
using UnityEngine;

public class LookAtBall : MonoBehaviour
{
  
    public Transform target;
    public float speed = 5f;
    void Start()
    {
      
    }

    public void TryToFindTarget()
    {
        // The ball is found by its tag.
        target = GameObject.FindWithTag("Ball").transform;
    }

    void Update()
    {
      

        Vector3 targetPos = new Vector3(target.transform.position.x, this.transform.position.y, target.transform.position.z);
        this.transform.LookAt(targetPos);
    }
}
