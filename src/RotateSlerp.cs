/*
 * Keeps easing this object's yaw toward random angles between -30 and 30 degrees. A new angle is
 * picked whenever one finishes, and on every frame the mouse is held.
 */
using UnityEngine;

public class RotateSlerp : MonoBehaviour
{
    public float speed = .1f;

    private Quaternion targetRotation;
    public Transform target;
    bool rotating;
    float rotationTime;

    void Update()
    {

        if (Input.GetMouseButton(0) || !rotating)
        {
            targetRotation = Quaternion.Euler(0, Random.Range(30, -30), 0);
            rotating = true;
            rotationTime = 0;
        }
        if (rotating)
        {
            rotationTime += Time.deltaTime * speed;
            // Lerping from the current rotation with a rising fraction eases in. With speed 0.1
            // the fraction passes 1 after about 10 seconds.
            transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, rotationTime);

            if (rotationTime > 1)
            {
                rotating = false;
            }
        }
    }
}
