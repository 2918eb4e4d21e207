/*
 * Controls an opponent's jumps and smashes against the ball. Trigger tags keep isGrounded and
 * groundedNets current, and reaching the "KickBall" trigger makes a grounded opponent jump with a
 * random upward force. "Ball" triggers report touches to the GameManager singleton. In the 2v2 and
 * 2v1 cohorts, GameManager.enemy2Jump decides which of two opponents, told apart by isPlayer2, may
 * jump, and physical ball collisions flip GameManager.player2Jump once per allowBallSwap. Ball
 * contact held for 0.2 s also triggers a jump through Update and KickBallAwat. Trigger handlers do
 * nothing until matchStarted is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DalmevanInteractive.Sauce;

public class KickBall : MonoBehaviour
{
    private Rigidbody rb;
    private bool isGrounded;
    public bool groundedNets;
    /// <summary>
    /// thrust is redrawn before each jump. The int Random.Range excludes thrustMax, so values run
    /// from thrustMin to thrustMax - 1.
    /// </summary>
    public int thrust;
    public int thrustMin;
    public int thrustMax;
    public ParticleSystem JumpEffect;
    public GameObject EnemyAnim;
    private Animator anim;
    /// <summary>
    /// collisionBall and collisiontime form a timer: OnCollisionStay arms it, Update counts it up
    /// and OnCollisionExit clears it.
    /// </summary>
    public bool collisionBall;
    public float collisiontime;
    public float enemyAirTime;
    public bool isPlayer2;

    void Start()
    {
        rb = GetComponent<Rigidbody>();

        anim = EnemyAnim.GetComponent<Animator>();


        List<Transform> children = new List<Transform>();
        // Passing true includes inactive children. If several children are named "JumpParticle"
        // the last one found is used, and if none is, the assigned JumpEffect is kept.
        GetComponentsInChildren<Transform>(true, children);
        foreach (Transform child in children)
        {
            if (child.name == "JumpParticle")
            {
                JumpEffect = child.GetComponent<ParticleSystem>();
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Because this returns before any tag is checked, trigger entries before the match starts
        // are not recorded, so isGrounded turns true only on an entry after matchStarted is set.
        if (GameManager._theGamemanagerInstance.matchStarted == false)
        {
            return;
        }

        if (other.CompareTag("Ground"))
        {
            isGrounded = true;
        }
        if (other.CompareTag("NetsArea"))
        {
            groundedNets = true;
        }

        if (other.CompareTag("KickBall"))
        {
            if (isGrounded)
            {
                if (DalmevanSauce.GetPlayerCohort() == "2v2" || DalmevanSauce.GetPlayerCohort() == "2v1")

                {
                    // With enemy2Jump false, only the opponent whose isPlayer2 is false jumps;
                    // with it true, only the one marked isPlayer2 does. The pair therefore never
                    // both jump for the same trigger.
                    if (GameManager._theGamemanagerInstance.enemy2Jump == false && isPlayer2 == false)
                    {
                        anim.Play("Jump");
                        thrust = Random.Range(thrustMin, thrustMax);
                        // ForceMode.Acceleration ignores the body's mass, so the jump depends only
                        // on thrust.
                        rb.AddForce(Vector3.up * thrust, ForceMode.Acceleration);
                        JumpEffect.Emit(40);
                    }
                    else if (GameManager._theGamemanagerInstance.enemy2Jump == true && isPlayer2 == true)
                    {
                        anim.Play("Jump");
                        thrust = Random.Range(thrustMin, thrustMax);
                        rb.AddForce(Vector3.up * thrust, ForceMode.Acceleration);
                        JumpEffect.Emit(40);
                    }
                }
                else
                {
                    anim.Play("Jump");
                    thrust = Random.Range(thrustMin, thrustMax);
                    rb.AddForce(Vector3.up * thrust, ForceMode.Acceleration);
                    JumpEffect.Emit(40);
                }
            }

        }

        if (other.CompareTag("Ball"))
        {
            GameManager._theGamemanagerInstance.BallTouched();
            GameManager._theGamemanagerInstance.enemyTouched = true;
            Debug.Log("smtachovana lopt arazbijaj");
        }

        // This is checked after the jump block in the same call: a grounded opponent that is also
        // inside the NetsArea trigger plays "Smash".
        if (other.CompareTag("KickBall"))
        {
            if (isGrounded)
            {
                if (groundedNets)
                {
                    anim.Play("Smash");
                    StartCoroutine("SmashTriggerDone");
                }
            }

        }

    }

    void OnTriggerExit(Collider other)
    {
        if (GameManager._theGamemanagerInstance.matchStarted == false)
        {
            return;
        }

        if (other.CompareTag("Ground"))
        {
            isGrounded = false;
        }

        if (other.CompareTag("NetsArea"))
        {
            groundedNets = false;
        }

        // Undoes what entering the Ball trigger set, so enemyTouched is true only while the ball
        // is inside.
        if (other.CompareTag("Ball"))
        {
            GameManager._theGamemanagerInstance.BallNotTouched();
            GameManager._theGamemanagerInstance.enemyTouched = false;
        }

    }

    private void OnCollisionExit(Collision collision)
    {

        if (collision.other.CompareTag("Ball"))
        {
            if (collisionBall)
            {
                collisionBall = false;
                collisiontime = 0;
            }
        }
    }

    private void OnCollisionStay(Collision collision)
    {
        if (collision.other.CompareTag("Ball"))
        {
            if (collisionBall == false)
            {
                collisionBall = true;
            }

        }
    }
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.other.CompareTag("Ball"))
        {
            Debug.Log("#udarila lopta enemya kolizija lopte ");


            // Every ball collision in this cohort calls DestroyIt on the court.
            if (DalmevanSauce.GetPlayerCohort() == "crumblingCourts")
            {
                GameManager._theGamemanagerInstance._destroyCourt.DestroyIt();
            }

            if (DalmevanSauce.GetPlayerCohort() == "2v2" || DalmevanSauce.GetPlayerCohort() == "2v1")
            {
                GameManager._theGamemanagerInstance.allowBallSwapEnemy = true;
            }

            // Flips player2Jump and clears allowBallSwap, so there is one flip each time
            // allowBallSwap has been set true. The 2v1 block below does the same.
            if (DalmevanSauce.GetPlayerCohort() == "2v2" && GameManager._theGamemanagerInstance.allowBallSwap == true)
            {
                if (GameManager._theGamemanagerInstance.player2Jump == true)
                {
                    GameManager._theGamemanagerInstance.player2Jump = false;
                    GameManager._theGamemanagerInstance.allowBallSwap = false;
                }
                else
                {
                    GameManager._theGamemanagerInstance.player2Jump = true;
                    GameManager._theGamemanagerInstance.allowBallSwap = false;
                }
            }

            if (DalmevanSauce.GetPlayerCohort() == "2v1" && GameManager._theGamemanagerInstance.allowBallSwap == true)
            {
                if (GameManager._theGamemanagerInstance.player2Jump == true)
                {
                    GameManager._theGamemanagerInstance.player2Jump = false;
                    GameManager._theGamemanagerInstance.allowBallSwap = false;
                }
                else
                {
                    GameManager._theGamemanagerInstance.player2Jump = true;
                    GameManager._theGamemanagerInstance.allowBallSwap = false;
                }

            }

        }
    }


    void Update()
    {
        // Example: at 60 frames per second deltaTime is about 0.0167, so about 12 frames of
        // contact reach 0.2 s. Leaving contact earlier resets the timer. Contact held longer
        // re-arms it through OnCollisionStay, giving a jump attempt about every 0.2 s.
        if (collisionBall)
        {
            collisiontime += Time.deltaTime;
            if (collisiontime >= 0.2f)
            {
                KickBallAwat();
                collisiontime = 0;
                collisionBall = false;
            }
        }
    }

    /// <summary>
    /// Same jump as the trigger path but without the 2v2/2v1 check, so either opponent can jump
    /// here.
    /// </summary>
    public void KickBallAwat()
    {
        if (GameManager._theGamemanagerInstance.matchStarted == false)
        {
            return;
        }
        if (isGrounded)
        {
            anim.Play("Jump");
            thrust = Random.Range(thrustMin, thrustMax);
            rb.AddForce(Vector3.up * thrust, ForceMode.Acceleration);
            JumpEffect.Emit(40);
        }
    }

    private IEnumerator SmashTriggerDone()
    {
        yield return new WaitForSeconds(0.5f);
    }

}
