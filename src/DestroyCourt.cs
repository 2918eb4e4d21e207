/*
 * Replaces the intact court with its broken version and moves the playing objects to fixed
 * positions. DestroyIt acts only in the crumblingCourts cohort, only once, only after FireBall has
 * set ballSmatchedHard, and only once the game has started. It then breaks the court on a coin
 * flip. A break slows time to 0.3, flags GameManager's inDestruction briefly and starts
 * DestroyCourtDone. That coroutine restores normal time after 1.5 real seconds, repositions
 * pointer, camera collider and canvases, and starts HideUpperCourt, which hides crowd, referee and
 * falling nets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyCourt : MonoBehaviour
{
    public GameObject currentCourt;
    public GameObject breakedCourt;
    public GameObject nextCourt;
    public GameObject crowd;
    public GameObject referee;
    public GameObject netsCrumbleDown;

    public GameObject playerField;
    public GameObject enemyField;
    public GameObject smashPoint;
    public GameObject nets;
    public GameObject pointerFollow;
    public GameObject cameraCollider;
    public GameObject canvasMessage;
    public GameObject canvasScore;
    public GameObject cameraDollyTrack;

    /// <summary>
    /// Set as soon as the roll in DestroyIt is made, whatever it gives. So a roll of 0 also uses up
    /// the single chance.
    /// </summary>
    public bool destroyed;
    public bool ballSmatchedHard;
    // Start is called before the first frame update
    void Start()
    {
        destroyed = false;
        ballSmatchedHard = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.X))
        {
            // Key X runs the same break with no cohort, smash or game check and without
            // inDestruction. Here the fields go to y -56 rather than -56.075.
            Time.timeScale = 0.3f;
            currentCourt.SetActive(false);
            breakedCourt.SetActive(true);
            nextCourt.SetActive(true);
            canvasScore.SetActive(false);


            playerField.transform.position = new Vector3(21.19f, -56, 0);
            enemyField.transform.position = new Vector3(-31.81f, -56f, 0f);
            nets.transform.position = new Vector3(-5.42f, -41f, 0.12f);
            smashPoint.transform.position = new Vector3(0f, -40f, 0f);

            StartCoroutine("DestroyCourtDone");

        }

        if (Input.GetKeyDown(KeyCode.C))
        {
            // Key C only activates cameraDollyTrack; nothing in this class deactivates it.
            cameraDollyTrack.SetActive(true);
            
        }
    }

    public void DestroyIt()
    {
        if(DalmevanSauce.GetPlayerCohort() == "crumblingCourts")
        {
            if (destroyed)
            {
                return;
            }

            if (!ballSmatchedHard)
            {
                return;
            }

            if (!GameManager._theGamemanagerInstance.gameStarted)
            {
                return;
            }
            // Integer Range excludes its upper bound, so random is 0 or 1 and about half of
            // qualifying calls break the court.
            int random = UnityEngine.Random.Range(0, 2);
            Debug.Log("random broj je " + random);
            destroyed = true;
            if (random == 1)
            {
                GameManager._theGamemanagerInstance.inDestruction = true;

                Time.timeScale = 0.3f;
                currentCourt.SetActive(false);
                breakedCourt.SetActive(true);
                nextCourt.SetActive(true);
                canvasScore.SetActive(false);

                netsCrumbleDown.SetActive(true);


                playerField.transform.position = new Vector3(21.19f, -56.075f, 0);
                enemyField.transform.position = new Vector3(-31.81f, -56.075f, 0f);
                nets.transform.position = new Vector3(-5.42f, -41f, 0.12f);
                smashPoint.transform.position = new Vector3(0f, -40f, 0f);

                StartCoroutine("InDistruction");
                StartCoroutine("DestroyCourtDone");
            }

        }

    }

    IEnumerator DestroyCourtDone()
    {
        // Uses a real-time wait because timeScale is 0.3 here; a scaled 1.5-second wait would last
        // about 5 real seconds.
        yield return new WaitForSecondsRealtime(1.5f);
        Time.timeScale = 1f;
        // The pointer keeps this object's x and z and only moves to y -41.
        pointerFollow.transform.position = new Vector3(transform.position.x , -41f, transform.position.z);
        cameraCollider.transform.position = new Vector3(0f, -35f, -60f);
        canvasMessage.transform.position = new Vector3(-4.04f, -24f, 8.98f);
        canvasScore.transform.position = new Vector3(2.3f, -21f, 12.29f);

        canvasScore.SetActive(true);

        StartCoroutine("HideUpperCourt");
    }

    IEnumerator InDistruction()
    {
        // Scaled wait: under timeScale 0.3 this lasts about 0.33 real seconds, unless
        // DestroyCourtDone has already restored time.
        yield return new WaitForSeconds(0.1f);
        GameManager._theGamemanagerInstance.inDestruction = false;
    }

    IEnumerator HideUpperCourt()
    {
        // Runs after timeScale is back to 1, so this is about 0.75 real seconds.
        yield return new WaitForSeconds(0.75f);
        netsCrumbleDown.SetActive(false);
        crowd.SetActive(false);
        referee.SetActive(false);



    }

}
