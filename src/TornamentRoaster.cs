/*
 * Builds the tournament ladder view from saved progress. It reads the win count and tournament
 * position from PlayerPrefs, and position 2 or 3 turns on one of the crowns. It then spawns three
 * opponent models under their parent slots: current (index wins-1), next (index wins) and upcoming
 * (next index plus 1). Ranks count down from 100 by wins. The current and next instances go to the
 * TournamentScene script, whose AnimateNext starts both idling.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

[System.Serializable]
public class TornamentSpace
{
    public GameObject enemyModel;
    public string enemyName;
}
public class TornamentRoaster : MonoBehaviour
{

    public List<TornamentSpace> tournamentModels = new List<TornamentSpace>();

    public bool tournamentScene;
    public GameObject currentOponentParent;
    public GameObject nextOponentParent;
    public GameObject upcomingOponent;


    public GameObject currentName;
    public GameObject nextName;

    public GameObject rankCurent;
    public GameObject rankNext;

    public TournamentScene tournamentSceneScript;
    public GameObject crown1;
    public GameObject crown2;
    private int tournamentPosition;

    // Start is called before the first frame update
    void Start()
    {
        // All work is skipped unless tournamentScene is set, so the component stays inert in other
        // scenes.
        if (tournamentScene)
        {
            tournamentPosition = PlayerPrefs.GetInt("playerTournamentPosition");
            if (tournamentPosition == 2)
            {
                crown1.SetActive(true);
            }
            if (tournamentPosition == 3)
            {
                crown2.SetActive(true);
            }
            int totalMatchesWon = PlayerPrefs.GetInt("totalWins");
            // An index that reaches the list size wraps to 0 rather than using a modulo. With 10
            // models and 10 wins the indices are 9, 0 and 1; with 12 wins they are 0, 0 and 1.
            int currentWins = totalMatchesWon - 1;
            if (currentWins >= tournamentModels.Count)
            {
                currentWins = 0;

            }

            GameObject currentPlayer = tournamentModels[currentWins].enemyModel;
            currentName.GetComponent<TextMeshProUGUI>().text = "";
            // Rank is 100 minus total wins: 5 wins show 95 here and 94 for the next opponent.
            rankCurent.GetComponent<TextMeshProUGUI>().text = (100 - totalMatchesWon).ToString();
            GGManager.Log("this.currentName" + tournamentModels[currentWins].enemyName + (100 - totalMatchesWon).ToString());

            GameObject currentPlayerFinal = Instantiate(currentPlayer);
            currentPlayerFinal.transform.parent = currentOponentParent.transform;
            // All three spawned models use this same local offset and a 90 degree X rotation
            // inside their slot.
            currentPlayerFinal.transform.localPosition = new Vector3(-6.34f, -0.88f, -2.57f);
            currentPlayerFinal.transform.localRotation = Quaternion.Euler(90, 0, 0);

            // PlayerAnim and EnemyAnim must both be assigned before AnimateNext below, since it
            // reads both.
            tournamentSceneScript.PlayerAnim = currentPlayerFinal;

            var children = new List<Transform>();
            // Passing true includes inactive children, so hidden bandage objects are found and
            // switched on.
            currentPlayerFinal.GetComponentsInChildren<Transform>(true, children);
            foreach (var child in children)
            {
                if (child.name == "Bandage01")
                {
                    child.gameObject.SetActive(true);

                }
                if (child.name == "Bandage02" )
                {
                    child.gameObject.SetActive(true);

                }
            }
            currentPlayerFinal.SetActive(true);


            currentWins = totalMatchesWon;
            if (currentWins >= tournamentModels.Count)
            {
                currentWins = 0;

            }
            GameObject nextPlayer = tournamentModels[currentWins].enemyModel;
            nextName.GetComponent<TextMeshProUGUI>().text = "";
            rankNext.GetComponent<TextMeshProUGUI>().text = (100 - totalMatchesWon - 1).ToString();

            GameObject nextPlayerFinal = Instantiate(nextPlayer);
            nextPlayerFinal.transform.parent = nextOponentParent.transform;
            nextPlayerFinal.transform.localPosition = new Vector3(-6.34f, -0.88f, -2.57f);
            nextPlayerFinal.transform.localRotation = Quaternion.Euler(90, 0, 0);

            tournamentSceneScript.EnemyAnim = nextPlayerFinal;

            // AnimateNext calls Play on each model's Animator, so both prefabs are expected to
            // carry an Animator.
            tournamentSceneScript.AnimateNext();

            nextPlayerFinal.SetActive(true);

            currentWins++;
            if (currentWins >= tournamentModels.Count)
            {
                currentWins = 0;

            }

            GameObject upcomingPlayer = Instantiate(tournamentModels[currentWins].enemyModel);
            upcomingPlayer.transform.parent = upcomingOponent.transform;
            upcomingPlayer.transform.localPosition = new Vector3(-6.34f, -0.88f, -2.57f);
            upcomingPlayer.transform.localRotation = Quaternion.Euler(90, 0, 0);
            upcomingPlayer.SetActive(true);
        }
    }
}
