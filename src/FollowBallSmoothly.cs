/*
 * Moves a character towards the ball every frame with Vector3.SmoothDamp while keeping its own
 * height. The usual target is the ball's x shifted by offset, at the ball's z, using smoothTime.
 * In 2v2 play, and in 2v1 play with one enemy left, only one partner per side uses that target.
 * The other uses the away point: the ball's x shifted by offestAway, the ball's z plus 5, and
 * smoothTimeAway. GameManager's player2Jump and enemy2Jump decide which partner chases. After the
 * first left mouse press, both offsets are re-rolled every waitTime seconds.
 */
using UnityEngine;

public class FollowBallSmoothly : MonoBehaviour
{
    public Transform target;
    public float offset;
    public float offsetMin;
    public float offsetMax;
    public float smoothTime = .3f;
    public float offestAway = 1.8f;
    /// <summary>
    /// The running velocity that SmoothDamp keeps between frames. Every target shares it, so speed
    /// carries over when a follower switches between chasing and away points.
    /// </summary>
    private Vector3 velocity = Vector3.zero;
    /// <summary>
    /// Interval between offset re-rolls; timer counts up towards it only after timerActive is set.
    /// </summary>
    private float waitTime = 0.5f;
    private float timer = 0.0f;
    bool timerActive;
    public float offsetMinAway = -2;
    public float offsetMaxAway = 2;
    public float smoothTimeAway = 0.1f;
    public bool isPlayer = false;
    public bool isPlayer2 = false;
    public bool isEnemy = false;
    public bool isEnemy2 = false;
    // Start is called before the first frame update
    void Start()
    {
        // Starting offset: 1.5 with flipped play and -1.5 otherwise. The first re-roll replaces
        // it.
        if (GameManager._theGamemanagerInstance.flippedPlay)
        {
            offset = 1.5f;
        }
        else
        {
            offset = -1.5f;
        }

        // For non-player followers, Start overwrites the inspector values of smoothTime, offsetMin
        // and offsetMax with GameManager's hardness settings.
        if (!isPlayer)
        {
            smoothTime = GameManager._theGamemanagerInstance.ballSmootnessHardnes;
            offsetMin = GameManager._theGamemanagerInstance.minOffsetHardness;
            offsetMax = GameManager._theGamemanagerInstance.maxOffsetHardness;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // The timer starts only after the first left mouse press. Until then the offset from Start
        // stays in use.
        if (timerActive)
            timer += Time.deltaTime;

        if (Input.GetMouseButtonDown(0))
        {
            timerActive = true;
        }
        if (timer > waitTime && timerActive)
        {
            if (isPlayer)
            {
                offset = Random.Range(offsetMin, offsetMax);
            }
            else
            {
                // Reads GameManager's range at each re-roll, so range changes made after Start are
                // picked up.
                offset = Random.Range(GameManager._theGamemanagerInstance.minOffsetHardness, GameManager._theGamemanagerInstance.maxOffsetHardness);
            }

            // Float Range includes both ends; with the defaults, offestAway falls anywhere from -2
            // to 2.
            offestAway = Random.Range(offsetMinAway, offsetMaxAway);
            // Subtracting waitTime keeps the remainder. With waitTime 0.5 and a timer of 0.52, the
            // next re-roll comes after 0.48 more seconds.
            timer = timer - waitTime;
        }




        if (isPlayer)
        {
            // In 2v2, the follower without isPlayer2 chases while player2Jump is false; the
            // isPlayer2 follower chases while it is true.
            if (DalmevanSauce.GetPlayerCohort() == "2v2")
            {
                if (!isPlayer2)
                {

                    if (!GameManager._theGamemanagerInstance.player2Jump)
                    {
                        // Example: with the ball at x 10 and offset -1.5, the target x is 11.5. y
                        // stays at this object's height, so only x and z follow the ball.
                        Vector3 center = new Vector3(target.transform.position.x - offset, transform.position.y, target.transform.position.z);
                        transform.position = Vector3.SmoothDamp(transform.position, center, ref velocity, smoothTime);


                    }
                    else
                    {
                        // Away point: x shifted by offestAway, z moved 5 units past the ball,
                        // reached with the shorter smoothTimeAway (0.1 by default against 0.3).
                        Vector3 centerNonBall = new Vector3(target.transform.position.x - offestAway, transform.position.y, target.transform.position.z + 5);
                        transform.position = Vector3.SmoothDamp(transform.position, centerNonBall, ref velocity, smoothTimeAway);
                    }
                }
                else
                {
                    if (!GameManager._theGamemanagerInstance.player2Jump)
                    {
                        Vector3 centerNonBall = new Vector3(target.transform.position.x - offestAway, transform.position.y, target.transform.position.z + 5);
                        transform.position = Vector3.SmoothDamp(transform.position, centerNonBall, ref velocity, smoothTimeAway);
                    }
                    else
                    {
                        Vector3 center = new Vector3(target.transform.position.x - offset, transform.position.y, target.transform.position.z);
                        transform.position = Vector3.SmoothDamp(transform.position, center, ref velocity, smoothTime);
                    }
                }
            }
            else
            {
                // Outside 2v2, a player-side follower always chases the ball.
                Vector3 center = new Vector3(target.transform.position.x - offset, transform.position.y, target.transform.position.z);
                transform.position = Vector3.SmoothDamp(transform.position, center, ref velocity, smoothTime);
            }



        }
        else
        {
            // The enemy side mirrors the player logic, using isEnemy2 and enemy2Jump.
            if (DalmevanSauce.GetPlayerCohort() == "2v2")
            {
                if (!isEnemy2)
                {
                    if (!GameManager._theGamemanagerInstance.enemy2Jump)
                    {
                        Vector3 center = new Vector3(target.transform.position.x - offset, transform.position.y, target.transform.position.z);
                        transform.position = Vector3.SmoothDamp(transform.position, center, ref velocity, smoothTime);
                    }
                    else
                    {
                        Vector3 centerNonBall = new Vector3(target.transform.position.x - offestAway, transform.position.y, target.transform.position.z + 5);
                        transform.position = Vector3.SmoothDamp(transform.position, centerNonBall, ref velocity, smoothTimeAway);
                    }
                }
                else
                {
                    if (!GameManager._theGamemanagerInstance.enemy2Jump)
                    {
                        Vector3 centerNonBall = new Vector3(target.transform.position.x - offestAway, transform.position.y, target.transform.position.z + 5);
                        transform.position = Vector3.SmoothDamp(transform.position, centerNonBall, ref velocity, smoothTimeAway);
                    }
                    else
                    {
                        Vector3 center = new Vector3(target.transform.position.x - offset, transform.position.y, target.transform.position.z);
                        transform.position = Vector3.SmoothDamp(transform.position, center, ref velocity, smoothTime);
                    }
                }
            }
            else if (DalmevanSauce.GetPlayerCohort() == "2v1" && GameManager._theGamemanagerInstance.totalEnemiesToDefeat == 1)
            {

                if (!isEnemy2)
                {
                    if (!GameManager._theGamemanagerInstance.enemy2Jump)
                    {
                        Vector3 center = new Vector3(target.transform.position.x - offset, transform.position.y, target.transform.position.z);
                        transform.position = Vector3.SmoothDamp(transform.position, center, ref velocity, smoothTime);


                    }
                    else
                    {
                        Vector3 centerNonBall = new Vector3(target.transform.position.x - offestAway, transform.position.y, target.transform.position.z + 5);
                        transform.position = Vector3.SmoothDamp(transform.position, centerNonBall, ref velocity, smoothTimeAway);
                    }
                }
                else
                {
                    if (!GameManager._theGamemanagerInstance.enemy2Jump)
                    {
                        Vector3 centerNonBall = new Vector3(target.transform.position.x - offestAway, transform.position.y, target.transform.position.z + 5);
                        transform.position = Vector3.SmoothDamp(transform.position, centerNonBall, ref velocity, smoothTimeAway);
                    }
                    else
                    {
                        Vector3 center = new Vector3(target.transform.position.x - offset, transform.position.y, target.transform.position.z);
                        transform.position = Vector3.SmoothDamp(transform.position, center, ref velocity, smoothTime);
                    }
                }
            }
            else
            {
                // Single-chaser case for non-player followers: every other cohort, plus 2v1 when
                // totalEnemiesToDefeat is not 1.
                Vector3 center = new Vector3(target.transform.position.x - offset, transform.position.y, target.transform.position.z);
                transform.position = Vector3.SmoothDamp(transform.position, center, ref velocity, smoothTime);
            }
            


        }

    }
}
