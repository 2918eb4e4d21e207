/*
 * Mouse-press control for one player: a press on the ground jumps, and a press in the air plays
 * the smash animation and turns the smash trigger object on. The trigger object is switched off
 * again whenever the player lands, leaves the ground or jumps. Ball contact is reported to
 * GameManager through the trigger callbacks.
 */
using UnityEngine;

public class PlayerJumpDoubleTap : MonoBehaviour
{
    private Rigidbody rb;
    public int thrust;
    public int netsThrust;
    public GameObject smashTrigger;
    public int thrustMin;
    public int thrustMax;
    public int netsThrustMin;
    public int netsThrustMax;
    public bool grounded = true;
    public bool groundedNets = false;
    public ParticleSystem JumpEffect;
    public GameObject PlayerAnim;
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        // PlayerAnim must be assigned in the Inspector, because its Animator is read here with no
        // fallback.
        anim = PlayerAnim.GetComponent<Animator>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Ground"))
        {
            grounded = true;
            smashTrigger.SetActive(false);

         
        }

        if (other.CompareTag("Ball"))
        {
            GameManager._theGamemanagerInstance.playerTouched = true;
            GameManager._theGamemanagerInstance.BallTouched();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Ground"))
        {
            smashTrigger.SetActive(false);
            grounded = false;
        }

        if (other.CompareTag("Ball"))
        {
            GameManager._theGamemanagerInstance.BallNotTouched();
            GameManager._theGamemanagerInstance.playerTouched = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A jump does not clear grounded here. It turns false only when the body leaves the Ground
        // trigger, and after that the next press smashes.
        if (Input.GetMouseButtonDown(0))
        {
            if (grounded == false)
            {


                anim.Play("Smash");
                smashTrigger.SetActive(true);

              
            }
            else
            {
                anim.Play("Jump");
                smashTrigger.SetActive(false);
                // Integer Random.Range excludes thrustMax, and the upward force is applied as
                // acceleration, so the body's mass does not matter.
                thrust = UnityEngine.Random.Range(thrustMin, thrustMax);
                rb.AddForce(Vector3.up * thrust, ForceMode.Acceleration);
                JumpEffect.Emit(40);
                GameManager._theGamemanagerInstance._audioManager.PlaySoundEffect("jumpSounds");
            }

        }
     
       
    }

   
}
