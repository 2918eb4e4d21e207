/*
 * Reacts to the ball's collisions, but only once GameManager reports the match as started. Hitting
 * a collider tagged Walls switches the renderer to material[1], spawns the wall effect at the
 * first contact point, and plays a light haptic and the wall sound. Hitting Player or Enemy while
 * HitBall is set spawns the hit effect, plays a medium haptic and the hit sound, and clears
 * HitBall. Each branch then starts NormalMat, so material needs at least two entries.
 */
using UnityEngine;
using System.Collections;

public class BallWallsIndicator : MonoBehaviour
{
    public Transform showWallEffect;
    public Transform hitBallEffect;
    /// <summary>
    /// Lets a Player or Enemy contact fire its effect only once until NormalMat sets it back, 0.075
    /// seconds later.
    /// </summary>
    public bool HitBall = true;

    public Material[] material;
    public Renderer ballMat;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
        if (!GameManager._theGamemanagerInstance.matchStarted) return;
        if (collision.collider.CompareTag("Walls"))
        {
            ballMat.sharedMaterial = material[1];
            ContactPoint contact = collision.contacts[0];
            // FromToRotation turns the effect's local back axis onto the surface normal of the
            // first contact.
            Quaternion rot = Quaternion.FromToRotation(Vector3.back, contact.normal);
            Vector3 pos = contact.point;

            Instantiate(showWallEffect, pos, rot);
            GameManager._theGamemanagerInstance.StartLightImpactHaptic();
            
            GameManager._theGamemanagerInstance._audioManager.PlaySoundEffect("wallBounce");
            StartCoroutine("NormalMat");
        }

        if (collision.collider.CompareTag("Player") && HitBall)
        { 
            ContactPoint contact = collision.contacts[0];
            // Same idea as for walls, but it aligns the effect's forward axis with the contact
            // normal.
            Quaternion rot = Quaternion.FromToRotation(Vector3.forward, contact.normal);
            Vector3 pos = contact.point;

            Instantiate(hitBallEffect, pos, rot);
            GameManager._theGamemanagerInstance.StartMediumtImpactHaptic();
            HitBall = false;
            GameManager._theGamemanagerInstance._audioManager.PlaySoundEffect("normalHitBall");
            StartCoroutine("NormalMat");
        }

        if (collision.collider.CompareTag("Enemy") && HitBall)
        {
            ContactPoint contact = collision.contacts[0];
            Quaternion rot = Quaternion.FromToRotation(Vector3.forward, contact.normal);
            Vector3 pos = contact.point;

            Instantiate(hitBallEffect, pos, rot);
            GameManager._theGamemanagerInstance.StartMediumtImpactHaptic();
            HitBall = false;
            GameManager._theGamemanagerInstance._audioManager.PlaySoundEffect("normalHitBall");
            StartCoroutine("NormalMat");
        }

    }

    void OnCollisionExit(Collision collision)
    {

    }

    /// <summary>
    /// Started by its name as a string, so renaming this method silently breaks the three
    /// StartCoroutine calls.
    /// </summary>
    IEnumerator NormalMat()
    {
        yield return new WaitForSeconds(0.075f);
        HitBall = true;
        ballMat.sharedMaterial = material[0];

    }


}
