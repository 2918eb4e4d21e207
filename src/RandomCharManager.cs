/*
 * Plays a timed character reveal by chaining coroutines. Each one waits a fixed delay, changes
 * some scene objects, then starts the next by name. RootCam, StartCam and MiddleCam are switched
 * off in turn and the character animation plays. At the end the character replaces its
 * placeholder, and confetti, colour lerping and a continue button appear.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomCharManager : MonoBehaviour
{
    public GameObject MainCamColor;
    public GameObject ChangeBackground;
    public GameObject ContinueButton;
    public GameObject Confetties;
    public GameObject Canvases;

    public GameObject RootCam;
    public GameObject StartCam;
    public GameObject MiddleCam;

    public GameObject CharParent;
    public GameObject CharPlaceholder;
    public GameObject CharAnim;
    Animator animChar;
    // Start is called before the first frame update
    void Start()
    {
        // Colour lerping is held off until CharAppear turns it back on.
        MainCamColor.GetComponent<LerpColor>().enabled = false;
        animChar = CharAnim.GetComponent<Animator>();
        StartCoroutine("Intro");
    }


    IEnumerator Intro()
    {
        yield return new WaitForSeconds(0.25f);
        RootCam.SetActive(false);
        CharParent.SetActive(false);
        StartCoroutine("RootCamDone");
    }



    IEnumerator RootCamDone()
    {
        yield return new WaitForSeconds(1.5f);
        StartCam.SetActive(false);
        StartCoroutine("StartCamDone");
    }

    IEnumerator StartCamDone()
    {
        yield return new WaitForSeconds(0.8f);
        MiddleCam.SetActive(false);
        StartCoroutine("CharAnimStart");
    }

    IEnumerator CharAnimStart()
    {
        yield return new WaitForSeconds(0.25f);
        // Plays the randomChar state half a second before the character object itself is shown.
        animChar.Play("randomChar");
        StartCoroutine("CharAppear");
    }


    /// <summary>
    /// Runs about 3.3 s after Start, the sum of the waits 0.25 + 1.5 + 0.8 + 0.25 + 0.5 seconds.
    /// </summary>
    IEnumerator CharAppear()
    {
        yield return new WaitForSeconds(0.5f);
        MainCamColor.GetComponent<LerpColor>().enabled = true;
        Confetties.SetActive(true);
        CharPlaceholder.SetActive(false);
        CharParent.SetActive(true);
        Canvases.SetActive(false);
        ContinueButton.SetActive(true);
    }
}
