/*
 * Reads saved tournament progress from PlayerPrefs in Start, then FillMe turns it into the
 * progress bar's fill and the won-tournaments label. A random flag sprite is also shown. Missing
 * keys read as 0.
 */
using UnityEngine;
using UnityEngine.UI;
using DalmevanInteractive.Sauce;

public class GetTournamentProgress : MonoBehaviour
{
    public Text level;
    public Image progressBar;
    public int playerTournamentPosition;
    public int totalEnemiesToDefeat;
    public float fillme;
    public float position;
    public float enemycount;


    public int totalTournamentsWon;

    public Sprite[] countries;
    public Image countryFlag;
    void Start()
    {
        playerTournamentPosition = PlayerPrefs.GetInt("playerTournamentPosition");
        totalEnemiesToDefeat = PlayerPrefs.GetInt("totalEnemiesToDefeat");
        totalTournamentsWon = PlayerPrefs.GetInt("totalTournamentsWon");
        position = playerTournamentPosition;
        enemycount = totalEnemiesToDefeat;
        FillMe();

        // The int overload of Random.Range excludes its upper bound, so any index from 0 to Length
        // - 1 can be chosen. countries needs at least one sprite.
        countryFlag.sprite=countries[Random.Range(0,countries.Length)];

    }

    public void FillMe()
    {

        float opponents = totalTournamentsWon + 1;
        
        if(opponents>=5)
        {
            opponents = 5;
        }

        // Progress is the share of this tournament's opponents already beaten, capped at five
        // opponents. Example: 2 tournaments won gives 3 opponents, and with 1 enemy left the bar
        // reads (3 - 1) / 3 = 0.67.
        fillme = (opponents - totalEnemiesToDefeat) / opponents;

        // This is a one-shot flag: when it is set, the bar shows empty on this load and the flag
        // is cleared, so the next load shows the computed share.
        if (PlayerPrefs.GetInt("aftetTournament") == 1)
        {
            fillme = 0;
            PlayerPrefs.SetInt("aftetTournament", 0);
        }

        progressBar.fillAmount = fillme;
        level.text = totalTournamentsWon.ToString();
    }
}
