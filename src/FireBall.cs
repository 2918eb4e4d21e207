/*
 * Lights or puts out the ball's fire effect based on impact speed, and resets touch counts.
 * Leaving a PlayerConstraint or EnemyConstraint trigger sets both sides' touch counters in
 * GameManager to zero. A Player or Enemy contact with relative speed above 100 turns emission on,
 * and one below 80 turns it off. Speeds from 80 to 100 keep the current state; for example, a hit
 * at 90 changes nothing.
 */
using UnityEngine;

public class FireBall : MonoBehaviour
{
    public ParticleSystem fireEffect;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("PlayerConstraint") || other.CompareTag("EnemyConstraint"))
        {
            GameManager._theGamemanagerInstance.playerTouches = 0;
            GameManager._theGamemanagerInstance.enemyTouches = 0;
        }
    
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // Only Player contacts above 100 call IncreaseSmatches and, in crumblingCourts, arm
            // DestroyCourt.DestroyIt through ballSmatchedHard. Enemy contacts only change the
            // effect.
            if(collision.relativeVelocity.magnitude > 100)
            {
                

                fireEffect.enableEmission = true;

                // A hard hit is a super smash; in the crumbling courts it can break the court.
                GameManager._theGamemanagerInstance.IncreaseSmatches();
                if (DalmevanSauce.GetPlayerCohort() == "crumblingCourts")
                {
                    GameManager._theGamemanagerInstance._destroyCourt.ballSmatchedHard = true;
                }

            }
            if(collision.relativeVelocity.magnitude < 80)
            {
                fireEffect.enableEmission = false;
            }

        }
        if (collision.gameObject.CompareTag("Enemy"))
        {
            if (collision.relativeVelocity.magnitude > 100)
            {


                fireEffect.enableEmission = true;


            }
            if (collision.relativeVelocity.magnitude < 80)
            {
                fireEffect.enableEmission = false;
            }
        }
    }
}
