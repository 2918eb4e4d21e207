/*
 * Shows the saved dollarsInThisGame amount. After timeToWait seconds it loads build index 3 in the
 * "newTournament" cohort and sceneID otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DalmevanInteractive.Sauce;

public class LoadNewSceneAfterDoubleReward : MonoBehaviour
{

  public int sceneID;
    public Text dollarAmount;
    public float timeToWait=1.5f;
    void Start()
    {
        dollarAmount.text = "$ " + PlayerPrefs.GetInt("dollarsInThisGame").ToString();
        StartCoroutine("LoadNextScene");
    }


    IEnumerator LoadNextScene()
    {
        yield return new WaitForSeconds(timeToWait);



        if (DalmevanSauce.GetPlayerCohort() == "newTournament")
        {
            SceneManager.LoadScene(3);
        }
        else
        {
            SceneManager.LoadScene(sceneID);
        }
    }
}
