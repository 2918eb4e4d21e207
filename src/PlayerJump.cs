/*
 * Handles one player's mouse-press jump and smash, acting as player 1 or player 2 as isPlayer2
 * chooses. Start takes the animator, smash trigger and jump particles from the character the shop
 * manager has active, and Update turns a press into an upward force while grounded. Trigger
 * callbacks keep grounded and groundedNets in step with the Ground and NetsArea zones and report
 * ball touches to GameManager, while ball collisions flip shared flags there. In 2v2 the shared
 * player2Jump flag decides which player jumps at once, and a press inside the nets area also
 * starts a smash whose collider a coroutine later switches off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerJump : MonoBehaviour
{
    private Rigidbody rb;
    public int thrust;
    public int netsThrust;
    public GameObject smashTrigger;
    public int thrustMin;
    public int thrustMax;

    public int thrustMinDouble;
    public int thrustMaxDouble;
    public int netsThrustMin;
    public int netsThrustMax;
    public int maxJumps = 2;
    public bool grounded = true;
    public bool groundedNets = false;
    public ParticleSystem JumpEffect;
    public GameObject PlayerAnim;
    public Animator anim;
    public bool isPlayer2 = false;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
      
        // The animator object is taken from the shop's current character only when none is
        // assigned in the Inspector, so an assigned PlayerAnim must come with anim set as well.
        if (PlayerAnim == null)
        {
            if (isPlayer2 == false)
            {
                PlayerAnim = GameManager._theGamemanagerInstance._shopManager.currentCharacter;
            }
            else
            {
                PlayerAnim = GameManager._theGamemanagerInstance._shopManager.currentCharacter2;
            }
       
            anim = PlayerAnim.GetComponent<Animator>();
        }


        // The smash trigger always comes from the shop character's PlayerStuff and replaces any
        // Inspector value. Player 1 also hands its character's win trophy to GameManager.
        if (isPlayer2 == false)
        {
            smashTrigger = GameManager._theGamemanagerInstance._shopManager.currentCharacter.GetComponent<PlayerStuff>().SmashBallTrigger;
            GameManager._theGamemanagerInstance.winPlayerTrophy = GameManager._theGamemanagerInstance._shopManager.currentCharacter.GetComponent<PlayerStuff>().winTrophy;
        }
        else
        {
            smashTrigger = GameManager._theGamemanagerInstance._shopManager.currentCharacter2.GetComponent<PlayerStuff>().SmashBallTrigger;
        }
        

        // The smash collider starts off and is switched on only by smashBall.
        smashTrigger.GetComponent<SphereCollider>().enabled = false;

        if (isPlayer2 == false)
        {
            JumpEffect = GameManager._theGamemanagerInstance._shopManager.currentCharacter.GetComponent<PlayerStuff>().jumpParticle.GetComponent<ParticleSystem>();
        }
        else
        {
            JumpEffect = GameManager._theGamemanagerInstance._shopManager.currentCharacter2.GetComponent<PlayerStuff>().jumpParticle.GetComponent<ParticleSystem>();
        }

       
    }

    /// <summary>
    /// A ball hit in the team cohorts allows a ball swap, and any pending enemy swap is spent here
    /// by flipping enemy2Jump.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.other.CompareTag("Ball"))
        {
            if(DalmevanSauce.GetPlayerCohort()=="2v2" || DalmevanSauce.GetPlayerCohort() == "2v1")
            {
                GameManager._theGamemanagerInstance.allowBallSwap = true;
            }


            // allowBallSwapEnemy is cleared in both branches, so each pending swap flips
            // enemy2Jump once: true becomes false and false becomes true.
            if(GameManager._theGamemanagerInstance.allowBallSwapEnemy == true && DalmevanSauce.GetPlayerCohort() == "2v2")
            {
                if(GameManager._theGamemanagerInstance.enemy2Jump==true)
                {
                    GameManager._theGamemanagerInstance.enemy2Jump = false;
                    GameManager._theGamemanagerInstance.allowBallSwapEnemy = false;
                }
                else
                {
                    GameManager._theGamemanagerInstance.enemy2Jump = true;
                    GameManager._theGamemanagerInstance.allowBallSwapEnemy = false;
                }
            }

            // Same one-shot toggle for the 2v1 cohort.
            if (GameManager._theGamemanagerInstance.allowBallSwapEnemy == true && DalmevanSauce.GetPlayerCohort() == "2v1")
            {
                if (GameManager._theGamemanagerInstance.enemy2Jump == true)
                {
                    GameManager._theGamemanagerInstance.enemy2Jump = false;
                    GameManager._theGamemanagerInstance.allowBallSwapEnemy = false;
                }
                else
                {
                    GameManager._theGamemanagerInstance.enemy2Jump = true;
                    GameManager._theGamemanagerInstance.allowBallSwapEnemy = false;
                }
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // In the doubleTapSmash cohort, landing also resets the smash collider and the animator
        // speed. The NetsArea zone is not tracked here, so groundedNets keeps its value.
        if(DalmevanSauce.GetPlayerCohort() == "doubleTapSmash")
        {
            if (other.CompareTag("Ground"))
            {
                grounded = true;
                smashTrigger.GetComponent<SphereCollider>().enabled = false;


                // The animator is looked up again here in case this trigger fires while PlayerAnim
                // is still unset, because anim.speed is touched next.
                if (PlayerAnim == null)
                {
                    if (isPlayer2 == false)
                    {
                        PlayerAnim = GameManager._theGamemanagerInstance._shopManager.currentCharacter;
                    }
                    else
                    {
                        PlayerAnim = GameManager._theGamemanagerInstance._shopManager.currentCharacter2;
                    }

                    anim = PlayerAnim.GetComponent<Animator>();
                }

                // Restores normal playback speed on landing, undoing any speed change made during
                // a smash.
                anim.speed = 1;
            }

            if (other.CompareTag("Ball"))
            {
                GameManager._theGamemanagerInstance.playerTouched = true;
                GameManager._theGamemanagerInstance.BallTouched();
            }
        }
        else
        {
            if (other.CompareTag("Ground"))
            {
                grounded = true;
            }

            if (other.CompareTag("NetsArea"))
            {
                groundedNets = true;
            }

            if (other.CompareTag("Ball"))
            {
                GameManager._theGamemanagerInstance.playerTouched = true;
                GameManager._theGamemanagerInstance.BallTouched();
            }
        }
    }

    /// <summary>
    /// On ball exit, BallNotTouched is called before playerTouched is cleared, the reverse of the
    /// order used on entry.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Ground"))
        {
            grounded = false;
        }

        if (other.CompareTag("NetsArea"))
        {
            // Leaving the nets area also switches the smash collider off.
            smashTrigger.GetComponent<SphereCollider>().enabled = false;
            groundedNets = false;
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

        // No input is read while airborne; grounded is set again only when a Ground trigger is
        // entered.
        if(grounded==false)
        {
            return;
        }

        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (grounded == true)
                {

                    // In 2v2 the shared player2Jump flag picks the turn: player 1 jumps when it is
                    // false, and player 2 jumps when it is true. A jump clears grounded, so the
                    // nets check below runs only when this instance did not take its turn.
                    if(DalmevanSauce.GetPlayerCohort()=="2v2")
                    {
                        if (GameManager._theGamemanagerInstance.player2Jump == false && isPlayer2==false)
                        {
                            anim.Play("Jump");
                            smashTrigger.GetComponent<SphereCollider>().enabled = false;
                            // Integer Random.Range excludes its maximum, so thrustMin 400 and
                            // thrustMax 500 give a thrust from 400 to 499. It is applied upward as
                            // acceleration, so the body's mass does not matter.
                            thrust = UnityEngine.Random.Range(thrustMin, thrustMax);
                            rb.AddForce(Vector3.up * thrust, ForceMode.Acceleration);
                            JumpEffect.Emit(40);
                            GameManager._theGamemanagerInstance._audioManager.PlaySoundEffect("jumpSounds");
                            // Each jump is counted in GameManager.
                            GameManager._theGamemanagerInstance.IncreaseJumps();
                            grounded = false;

                           
                        }
                        else if(GameManager._theGamemanagerInstance.player2Jump == true && isPlayer2==true)
                        {
                            anim.Play("Jump");
                            smashTrigger.GetComponent<SphereCollider>().enabled = false;
                            thrust = UnityEngine.Random.Range(thrustMin, thrustMax);
                            rb.AddForce(Vector3.up * thrust, ForceMode.Acceleration);
                            JumpEffect.Emit(40);
                            GameManager._theGamemanagerInstance._audioManager.PlaySoundEffect("jumpSounds");
                            GameManager._theGamemanagerInstance.IncreaseJumps();
                            grounded = false;
                        }

                       
                        // A grounded player standing in the nets area whose turn it is not jumps
                        // after a short delay instead of straight away.
                        if (groundedNets == true && grounded==true)
                        {
                            if(GameManager._theGamemanagerInstance.player2Jump == false && isPlayer2 == true)
                            {
                                StartCoroutine("DellayedJump");
                            }
                            else if(GameManager._theGamemanagerInstance.player2Jump == true && isPlayer2 == false)
                            {
                                StartCoroutine("DellayedJump");
                            }
                            else
                            {
                                anim.Play("Jump");
                                smashTrigger.GetComponent<SphereCollider>().enabled = false;
                                thrust = UnityEngine.Random.Range(thrustMin, thrustMax);
                                rb.AddForce(Vector3.up * thrust, ForceMode.Acceleration);
                                JumpEffect.Emit(40);
                                GameManager._theGamemanagerInstance._audioManager.PlaySoundEffect("jumpSounds");
                                GameManager._theGamemanagerInstance.IncreaseJumps();
                            }
                                
                                
                        }
                    }
                    else
                    {
                        // Every other cohort jumps on each press while grounded, with no turn
                        // check.
                        anim.Play("Jump");
                        smashTrigger.GetComponent<SphereCollider>().enabled = false;
                        thrust = UnityEngine.Random.Range(thrustMin, thrustMax);
                        rb.AddForce(Vector3.up * thrust, ForceMode.Acceleration);
                        JumpEffect.Emit(40);
                        GameManager._theGamemanagerInstance._audioManager.PlaySoundEffect("jumpSounds");
                        GameManager._theGamemanagerInstance.IncreaseJumps();
                        grounded = false;
                    }

                   

                }
            }

            // The same press that jumped can also smash here, because jumping clears grounded but
            // not groundedNets.
            if (groundedNets == true)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    smashBall();
                }
            }
        }
    }

    /// <summary>
    /// Enables the smash collider and adds a random upward boost drawn from the nets thrust range.
    /// SmashBallDone turns the collider off again after 0.75 s.
    /// </summary>
    void smashBall()
    {
        anim.Play("Smash");
        smashTrigger.GetComponent<SphereCollider>().enabled = true;
        netsThrust = UnityEngine.Random.Range(netsThrustMin, netsThrustMax);
        rb.AddForce(Vector3.up * netsThrust, ForceMode.Acceleration);
        Debug.Log("smash ball novi debug");
        // The coroutine is started by its name, so it can also be stopped by name.
        StartCoroutine("SmashBallDone");
    }

    /// <summary>
    /// Waits 0.15 s, then runs the same steps as a normal jump, including counting the jump and
    /// clearing grounded.
    /// </summary>
    IEnumerator DellayedJump()
    {
        yield return new WaitForSeconds(0.15f);
        Debug.Log("dellayed jump called");
        anim.Play("Jump");
        smashTrigger.GetComponent<SphereCollider>().enabled = false;
        thrust = UnityEngine.Random.Range(thrustMin, thrustMax);
        rb.AddForce(Vector3.up * thrust, ForceMode.Acceleration);
        JumpEffect.Emit(40);
        GameManager._theGamemanagerInstance._audioManager.PlaySoundEffect("jumpSounds");
        GameManager._theGamemanagerInstance.IncreaseJumps();
        grounded = false;
    }

    /// <summary>
    /// Ends a smash by setting the animator speed back to 1 and switching the smash collider off.
    /// </summary>
    IEnumerator SmashBallDone()
    {
        yield return new WaitForSeconds(0.75f);
        anim.speed = 1;
        smashTrigger.GetComponent<SphereCollider>().enabled = false;
    }
   

  
}
