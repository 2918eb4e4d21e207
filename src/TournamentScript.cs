/*
 * Runs the tournament transition as a chain of timed coroutines, each starting the next. After 2
 * seconds it turns on the motors of three tagged hinge joints and enables the next camera. After
 * 0.25 seconds more it stops the motors and shows the next level name and emoji. After a 3 second
 * wait it shows the fade-out, and 0.4 seconds later it calls InstantReload on the scene loader.
 * The background colour change and a light haptic pulse fire at several of these steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TournamentScript : MonoBehaviour
{
    public GameObject NextLevelName;
    public GameObject NextEmoji;
    public GameObject NextCam;
    public GameObject NextCanvas;

    public HingeJoint CurrentPlayer;
    public HingeJoint NextPlayer;
    public HingeJoint UpcomingPlayer;
    public GameObject changeBackground;
    public GameObject FadeOut;
    public LoadScene InstantLoadScene;


    /// <summary>
    /// FindWithTag returns null when no active object carries the tag, so each tagged hinge must
    /// exist and be active when Start runs.
    /// </summary>
    void Start()
    {
        GGManager.Log("TournamentScript Start");
        changeBackground.GetComponent<LerpColor>().ChangeColor();


        // Find Hindge Motors
        CurrentPlayer = GameObject.FindWithTag("MotorHindgeCurrent").GetComponent<HingeJoint>();
        NextPlayer = GameObject.FindWithTag("MotorHindge").GetComponent<HingeJoint>();
        UpcomingPlayer = GameObject.FindWithTag("MotorHindgeUpcoming").GetComponent<HingeJoint>();

        GameManager._theGamemanagerInstance.StartLightImpactHaptic();
        StartCoroutine("TriggerHindgeMotor");
    }

    IEnumerator TriggerHindgeMotor()
    {
        yield return new WaitForSeconds(2.0f);
        GGManager.Log("TournamentScript TriggerHindgeMotor");
        changeBackground.GetComponent<LerpColor>().ChangeColor();

        // The motors spin only during the 0.25 second wait in GoToNextPlayer, so that delay sets
        // how far the models turn.
        CurrentPlayer.useMotor = true;
        NextPlayer.useMotor = true;
        UpcomingPlayer.useMotor = true;
        NextCam.SetActive(true);
        GameManager._theGamemanagerInstance.StartLightImpactHaptic();
        StartCoroutine("GoToNextPlayer");
    }

    IEnumerator GoToNextPlayer()
    {
        yield return new WaitForSeconds(0.25f);
        GGManager.Log("TournamentScript GoToNextPlayer");

        // Stop Motor so not to go to far
        CurrentPlayer.useMotor = false;
        NextPlayer.useMotor = false;
        UpcomingPlayer.useMotor = false;
        NextLevelName.SetActive(true);
        NextEmoji.SetActive(true);

        StartCoroutine("AutoNextScene");
    }

    IEnumerator AutoNextScene()
    {
        yield return new WaitForSeconds(3f);
        GGManager.Log("TournamentScript AutoNextScene");
        FadeOut.SetActive(true);
        StartCoroutine("FadeOutScreen");

    }

    IEnumerator FadeOutScreen()
    {
        yield return new WaitForSeconds(0.4f);
        GameManager._theGamemanagerInstance.StartLightImpactHaptic();
        InstantLoadScene.InstantReload();
    }
}
