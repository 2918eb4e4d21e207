using UnityEngine;

public class ShopBall : MonoBehaviour
{
    public Rigidbody rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();   
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter( Collider other)
    {
        if(other.CompareTag("BallShopGround"))
        {
            // An impulse of 500 up on every touch of the shop floor keeps the ball bouncing.
            rb.AddForce(Vector3.up * 500, ForceMode.Impulse);
        }
    }
}
