/*
 * Builds the tournament ladder scene from saved progress and plays one climb step before returning
 * to build index 0. Start reads playerTournamentPosition (6 before the first fight, counting down
 * to 1) and totalWins, and picks the player slot and canvases for that position. It then places
 * the saved skin under that slot and five opponents from newTournamentList, and marks beaten ones
 * with "Loose". Coroutines then run in order: StartCamOff (position 6 only), MoveUp, MoveUpstairs,
 * and NextEnemy below position 6. Each chain ends in LoadLevel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Cinemachine;
using TMPro;

public class NewTournamentSystem : MonoBehaviour
{
    /// <summary>
    /// Indexed by the saved currentCharaterSkin value.
    /// </summary>
    public GameObject[] skinModels;
    public GameObject DefeatedEnemyPlayerController;
    public Animator animDefeatedEnemyPlayerController;

    public GameObject PlayerAnimController;
    public Animator animPlayerController;
    public CinemachineVirtualCamera currentCamera;
    public CinemachineVirtualCamera inBetweenCamera;
    public GameObject inBetweenCameraObject;
    public GameObject hitEnemyParticle;

    public GameObject EnemyAnim;
    public Animator animEnemy;
    public GameObject CanvasTournamentDefeated;
    public GameObject CanvasTournamentNext;
    public GameObject changeBackground;
    public GameObject startCam;
  
    public NewTournamentList newTournamentList;

    /// <summary>
    /// These are the slots on the ladder. Positions 6 and 5 use slot 1, and each lower position
    /// uses the next slot up, ending at slot 5 for position 1.
    /// </summary>
    public GameObject playerParent1;
    public GameObject playerParent2;
    public GameObject playerParent3;
    public GameObject playerParent4;
    public GameObject playerParent5;

    public GameObject enemyParent1;
    public GameObject enemyParent2;
    public GameObject enemyParent3;
    public GameObject enemyParent4;
    public GameObject enemyParent5;

    public GameObject playerCharacter;
    public GameObject thePlayerParent;
    public int tournamentPosition;
    public int totalWins;
    /// <summary>
    /// Index into newTournamentList.newtournamentModels for the opponent in enemy slot 1. It is
    /// incremented while the five opponents are placed.
    /// </summary>
    public int spawningStartNumber;
    public GameObject staticCamera;

    public GameObject emojiCanvasEnemy1;
    public GameObject emojiCanvasEnemy2;
    public GameObject emojiCanvasEnemy3;
    public GameObject emojiCanvasEnemy4;
    public GameObject emojiCanvasEnemy5;
    public GameObject canvasNextEnemy1;
    public GameObject canvasNextEnemy2;
    public GameObject canvasNextEnemy3;
    public GameObject canvasNextEnemy4;
    public GameObject canvasNextEnemy5;
    public TMP_Text enemyName1, enemyName2, enemyName3, enemyName4, enemyName5;

    public Animator theCharacterAnimator;
    public GameObject showCanvas;
    public GameObject nextEmojiCanvas;
    void Start()
    {

        tournamentPosition = PlayerPrefs.GetInt("playerTournamentPosition");
        totalWins = PlayerPrefs.GetInt("totalWins");



        // A win count of 99 or more starts a fresh tournament: position 6, five opponents, no
        // tournaments won and no wins, all saved.
        if (totalWins >= 99)
        {
            tournamentPosition = 6;
            totalWins = 0;
            PlayerPrefs.SetInt("totalEnemiesToDefeat", 5);
            PlayerPrefs.SetInt("totalTournamentsWon", 0);
            PlayerPrefs.SetInt("playerTournamentPosition", 6);
            PlayerPrefs.SetInt("totalWins", 0);
        }


        //SET UP ALL tournament position PARENT
        if (tournamentPosition == 6)
        {
            // The first list index is totalWins minus (6 - position). Example: totalWins 3 at
            // position 4 gives 1, so the opponents come from entries 1 to 5. The list needs
            // entries up to this index plus 4, and a negative result is out of range.
            spawningStartNumber = totalWins;
            thePlayerParent = playerParent1;
            // Canvases are numbered in reverse of the slots. Position p shows canvasNextEnemy p,
            // and position 6 shows canvasNextEnemy5. CanvasTournamentNext, which NextEnemy shows
            // later, is the canvas numbered one lower.
            canvasNextEnemy5.SetActive(true);
            CanvasTournamentNext = canvasNextEnemy4;
            showCanvas = emojiCanvasEnemy1;
            nextEmojiCanvas = emojiCanvasEnemy2;
        }

        if (tournamentPosition == 5)
        {
            spawningStartNumber = totalWins - 1;
            thePlayerParent = playerParent1;
            DefeatedEnemyPlayerController = enemyParent1;
            canvasNextEnemy5.SetActive(true);
            CanvasTournamentNext = canvasNextEnemy4;
            canvasNextEnemy5.SetActive(true);
            showCanvas = emojiCanvasEnemy1;
            nextEmojiCanvas = emojiCanvasEnemy2;
        }
        else if (tournamentPosition == 4)
        {
            spawningStartNumber = totalWins - 2;
            thePlayerParent = playerParent2;
            DefeatedEnemyPlayerController = enemyParent2;
            canvasNextEnemy4.SetActive(true);
            CanvasTournamentNext = canvasNextEnemy3;
            canvasNextEnemy4.SetActive(true);
            showCanvas = emojiCanvasEnemy2;
            nextEmojiCanvas = emojiCanvasEnemy3;
        }
        else if (tournamentPosition == 3)
        {

            spawningStartNumber = totalWins - 3;
            thePlayerParent = playerParent3;
            DefeatedEnemyPlayerController = enemyParent3;
            canvasNextEnemy3.SetActive(true);
            CanvasTournamentNext = canvasNextEnemy2;

            canvasNextEnemy3.SetActive(true);
            showCanvas = emojiCanvasEnemy3;
            nextEmojiCanvas = emojiCanvasEnemy4;
        }
        else if (tournamentPosition == 2)
        {

            spawningStartNumber = totalWins - 4;
            thePlayerParent = playerParent4;
            // prepareForWin is saved as 1 at position 2 and reset to 0 at position 1.
            PlayerPrefs.SetInt("prepareForWin", 1);
            DefeatedEnemyPlayerController = enemyParent4;
            canvasNextEnemy2.SetActive(true);
            CanvasTournamentNext = canvasNextEnemy1;

            canvasNextEnemy2.SetActive(true);
            showCanvas = emojiCanvasEnemy4;
            nextEmojiCanvas = emojiCanvasEnemy5;
        }
        else if (tournamentPosition == 1)
        {

            spawningStartNumber = totalWins - 5;
            thePlayerParent = playerParent5;
            PlayerPrefs.SetInt("prepareForWin", 0);
            DefeatedEnemyPlayerController = enemyParent5;
            // Position 1 leaves CanvasTournamentNext at its inspector value.
            canvasNextEnemy1.SetActive(true);
            nextEmojiCanvas = emojiCanvasEnemy5;
            showCanvas = emojiCanvasEnemy5;
        }


        //SET PLAYER SKIN, CHOOSE SKIN ACC TO SAVED DATA INDENXE
        int skinIndex = PlayerPrefs.GetInt("currentCharaterSkin");
        // The saved skin index must be within skinModels.
        GameObject playerThis = Object.Instantiate(skinModels[skinIndex]);
        playerThis.transform.parent = thePlayerParent.transform;
        // The model is placed in slot-local space, turned 90 degrees about Y and mirrored along X
        // by the negative scale. The opponents below get the same rotation and scale at a slightly
        // different offset.
        playerThis.transform.localPosition = new Vector3(0.53f, 0f, -7.77f);
        playerThis.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
        playerThis.transform.localScale = new Vector3(-1, 1, 1);
        playerThis.SetActive(true);
        // The slot's Animator moves the whole slot (for example "playerUpStairs"), while
        // theCharacterAnimator on the model plays "Win" and "IdleIt". Both virtual cameras follow
        // the slot.
        animPlayerController = thePlayerParent.GetComponent<Animator>();
        PlayerAnimController = thePlayerParent.gameObject;
        currentCamera.Follow = thePlayerParent.transform;
        inBetweenCamera.Follow = thePlayerParent.transform;

        theCharacterAnimator = playerThis.GetComponent<Animator>();

        //GENERATE ALL 5 ENEMYS
        Debug.Log("spawnujem enemya sa pozicije " + spawningStartNumber);
        // Name labels run in reverse too: the opponent in slot k gets enemyName(6 - k), so slot 1
        // fills enemyName5.
        GameObject enemy1 = Object.Instantiate(newTournamentList.newtournamentModels[spawningStartNumber].enemyModel);
        enemyName5.text = newTournamentList.newtournamentModels[spawningStartNumber].enemyName;
        enemy1.transform.parent = enemyParent1.transform;
        enemy1.transform.localPosition = new Vector3(0.55f, 0f, -6);
        enemy1.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
        enemy1.transform.localScale = new Vector3(-1, 1, 1);
        enemy1.SetActive(true);

        spawningStartNumber++;

        GameObject enemy2 = Object.Instantiate(newTournamentList.newtournamentModels[spawningStartNumber].enemyModel);
        enemyName4.text = newTournamentList.newtournamentModels[spawningStartNumber].enemyName;
        enemy2.transform.parent = enemyParent2.transform;
        enemy2.transform.localPosition = new Vector3(0.55f, 0f, -6);
        enemy2.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
        enemy2.transform.localScale = new Vector3(-1, 1, 1);
        enemy2.SetActive(true);

        spawningStartNumber++;

        GameObject enemy3 = Object.Instantiate(newTournamentList.newtournamentModels[spawningStartNumber].enemyModel);
        enemyName3.text = newTournamentList.newtournamentModels[spawningStartNumber].enemyName;
        enemy3.transform.parent = enemyParent3.transform;
        enemy3.transform.localPosition = new Vector3(0.55f, 0f, -6);
        enemy3.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
        enemy3.transform.localScale = new Vector3(-1, 1, 1);
        enemy3.SetActive(true);
        spawningStartNumber++;
        GameObject enemy4 = Object.Instantiate(newTournamentList.newtournamentModels[spawningStartNumber].enemyModel);
        enemyName2.text = newTournamentList.newtournamentModels[spawningStartNumber].enemyName;
        enemy4.transform.parent = enemyParent4.transform;
        enemy4.transform.localPosition = new Vector3(0.55f, 0f, -6);
        enemy4.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
        enemy4.transform.localScale = new Vector3(-1, 1, 1);
        enemy4.SetActive(true);
        spawningStartNumber++;

        GameObject enemy5 = Object.Instantiate(newTournamentList.newtournamentModels[spawningStartNumber].enemyModel);
        enemy5.transform.parent = enemyParent5.transform;
        enemy5.transform.localPosition = new Vector3(0.55f, 0f, -6);
        enemy5.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
        enemy5.transform.localScale = new Vector3(-1, 1, 1);
        enemy5.SetActive(true);
        enemyName1.text = newTournamentList.newtournamentModels[spawningStartNumber].enemyName;

        //IF STATEMEN TO CHECK WHICH ENEMYS TO DEFEAT


        if (tournamentPosition < 6)
        {
            enemy1.GetComponent<Animator>().Play("Loose");
        }
        if (tournamentPosition < 5)
        {
            enemy2.GetComponent<Animator>().Play("Loose");
            theCharacterAnimator.Play("Win");

        }

        if (tournamentPosition < 4)
        {
            enemy3.GetComponent<Animator>().Play("Loose");
            theCharacterAnimator.Play("Win");

        }

        if (tournamentPosition < 3)
        {
            enemy4.GetComponent<Animator>().Play("Loose");
            theCharacterAnimator.Play("Win");

        }

        if (tournamentPosition < 2)
        {
            enemy5.GetComponent<Animator>().Play("Loose");
            theCharacterAnimator.Play("Win");
        }



        // The defeated opponent's slot is turned -60 degrees about Y. MoveUpstairs turns it back
        // and plays "enemyFallDown" on its Animator.
        if (tournamentPosition != 6)
        {
            animDefeatedEnemyPlayerController = DefeatedEnemyPlayerController.GetComponent<Animator>();
            DefeatedEnemyPlayerController.transform.localRotation = Quaternion.Euler(0, -60, 0);
        }

        // Position 6 has no defeated opponent: both emoji fields point at emojiCanvasEnemy5 and
        // are hidden, and StartCamOff runs first. Otherwise the in-between camera takes over and
        // MoveUp starts at once.
        if (tournamentPosition == 6)
        {
            inBetweenCameraObject.SetActive(false);
            showCanvas = emojiCanvasEnemy5;
            nextEmojiCanvas = emojiCanvasEnemy5;
            showCanvas.SetActive(false);
            nextEmojiCanvas.SetActive(false);
            StartCoroutine("StartCamOff");
        }
        else
        {
            if (tournamentPosition != 6)
            {
                showCanvas.SetActive(true);
            }
            inBetweenCameraObject.SetActive(true);
            startCam.SetActive(false);
            inBetweenCamera.enabled = true;

            currentCamera.enabled = false;

            StartCoroutine("MoveUp");
        }



    }



    void Update()
    {
        // The X key repeats the climb step of MoveUpstairs without the defeated opponent's fall.
        // The T key loads build index 0 at once.
        if (Input.GetKeyDown(KeyCode.X))
        {
            animPlayerController.Play("Idle");
            
            PlayerAnimController.transform.localRotation = Quaternion.Euler(0, 0, 0);
            CanvasTournamentDefeated.SetActive(false);
            animPlayerController.Play("playerUpStairs");
            changeBackground.GetComponent<LerpColor>().ChangeColor();
            StartCoroutine("NextEnemy");
        }


        if (Input.GetKeyDown(KeyCode.T))
        {
            SceneManager.LoadScene(0);
        }
    }



    /// <summary>
    /// At position 6 this goes straight to LoadLevel. Otherwise it resets both animators and
    /// rotations, starts the climb and a background change through the LerpColor on
    /// changeBackground, then starts NextEnemy. It relies on animDefeatedEnemyPlayerController,
    /// which Start sets only below position 6.
    /// </summary>
    public void MoveUpstairs()
    {

        if (tournamentPosition == 6)
        {
            StartCoroutine("LoadLevel");
        }
        else
        {
            theCharacterAnimator.Play("IdleIt");
            animPlayerController.Play("Idle");
            animDefeatedEnemyPlayerController.Play("enemyFallDown");
            PlayerAnimController.transform.localRotation = Quaternion.Euler(0, 0, 0);
            DefeatedEnemyPlayerController.transform.localRotation = Quaternion.Euler(0, 0, 0);
            CanvasTournamentDefeated.SetActive(false);
            animPlayerController.Play("playerUpStairs");
            changeBackground.GetComponent<LerpColor>().ChangeColor();
            StartCoroutine("NextEnemy");
        }


    }




    /// <summary>
    /// Example timing at position 6: 1 s here, 1.5 s in MoveUp, then 2 s in LoadLevel, so build
    /// index 0 loads about 4.5 s after Start.
    /// </summary>
    IEnumerator StartCamOff()
    {
        yield return new WaitForSeconds(1f);
        startCam.SetActive(false);
        inBetweenCameraObject.SetActive(false);

        theCharacterAnimator.Play("IdleIt");
        if (tournamentPosition == 6)
        {
            nextEmojiCanvas = emojiCanvasEnemy1;
            nextEmojiCanvas.SetActive(true);
        }
        StartCoroutine("MoveUp");
    }


    IEnumerator MoveUp()
    {
        yield return new WaitForSeconds(1.5f);
        // At position 6, StartCamOff has already shown emojiCanvasEnemy1 through this field.
        if (tournamentPosition != 6)
        {
            nextEmojiCanvas.SetActive(true);
        }
        MoveUpstairs();
    }

    /// <summary>
    /// Below position 6 the chain takes 1.5 s in MoveUp, 0.75 s here and 2 s in LoadLevel, about
    /// 4.25 s in all.
    /// </summary>
    IEnumerator NextEnemy()
    {
        yield return new WaitForSeconds(0.75f);
        CanvasTournamentNext.SetActive(true);
        StartCoroutine("LoadLevel");
    }


    /// <summary>
    /// The shared end of every chain: it loads build index 0 after 2 s.
    /// </summary>
    IEnumerator LoadLevel()
    {
        yield return new WaitForSeconds(2f);

        SceneManager.LoadScene(0);
    }

}
