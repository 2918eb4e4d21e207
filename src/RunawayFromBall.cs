/*
 * Smoothly moves this object toward a point offset diagonally from the target, keeping its own
 * height.
 */
using UnityEngine;

public class RunawayFromBall : MonoBehaviour
{
    public Transform target;
    public float offset;
    public float smoothTime = 0.3f;

    /// <summary>
    /// SmoothDamp needs this velocity kept between frames.
    /// </summary>
    private Vector3 velocity = Vector3.zero;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame

    void Update()
    {
        // A target at x 5, z 5 with offset 2 gives a goal at x 3, z 3.
        Vector3 targetPosition = new Vector3(target.transform.position.x - offset, transform.position.y, target.transform.position.z - offset);

        transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, smoothTime);
    }
}
