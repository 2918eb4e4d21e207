using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the match state, the saved totals and the scene's managers; the other scripts reach it
/// through _theGamemanagerInstance.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager _theGamemanagerInstance;

    public ShopManager _shopManager;
    public AudioManager _audioManager;
    public DestroyCourt _destroyCourt;
    public EmojiManager _emojiManager;
    public GameObject winPanel;
    public GameObject losePanel;
    public Text dollarsText;
    public int winReward = 100;

    [Header("Difficulty")]
    public float ballSmootnessHardnes = 0.3f;
    public float minOffsetHardness = -2;
    public float maxOffsetHardness = 2;
    public bool flippedPlay;

    [Header("Match")]
    public bool matchStarted;
    public bool gameStarted;
    public bool inDestruction;
    public bool playerTouched;
    public bool enemyTouched;
    public int playerTouches;
    public int enemyTouches;
    public bool allowBallSwap;
    public bool allowBallSwapEnemy;
    public bool player2Jump;
    public bool enemy2Jump;
    public bool isDebug;
    public int showSmile;
    public GameObject winPlayerTrophy;

    [Header("Saved")]
    public int totalWins;
    public int totalJumps;
    public int smatches;
    public int currencyDollars;
    public int totalEnemiesToDefeat;

    void Awake()
    {
        _theGamemanagerInstance = this;

        // A first run starts the ladder at position 6 with five enemies to defeat, the start the
        // tournament scene resets to.
        if (!PlayerPrefs.HasKey("playerTournamentPosition"))
        {
            PlayerPrefs.SetInt("playerTournamentPosition", 6);
            PlayerPrefs.SetInt("totalEnemiesToDefeat", 5);
        }

        totalWins = PlayerPrefs.GetInt("totalWins");
        totalJumps = PlayerPrefs.GetInt("totalJumps");
        smatches = PlayerPrefs.GetInt("smatches");
        currencyDollars = PlayerPrefs.GetInt("currencyDollars");
        totalEnemiesToDefeat = PlayerPrefs.GetInt("totalEnemiesToDefeat");
        isDebug = PlayerPrefs.GetInt("isDebug") == 1;
        showSmile = PlayerPrefs.GetInt("showSmile");
        SetCurrentDollarAmoun();
    }

    void Update()
    {
        // The first tap starts the match; once it was played, taps no longer start one.
        if (Input.GetMouseButtonDown(0) && !gameStarted)
        {
            matchStarted = true;
            gameStarted = true;
        }
    }

    public void IncreaseJumps()
    {
        totalJumps++;
        PlayerPrefs.SetInt("totalJumps", totalJumps);
    }

    public void IncreaseSmatches()
    {
        smatches++;
        PlayerPrefs.SetInt("smatches", smatches);
    }

    public void BallTouched()
    {
        StartLightImpactHaptic();
    }

    /// <summary>
    /// A contact ends: the side still flagged as touching counts one touch.
    /// </summary>
    public void BallNotTouched()
    {
        if (playerTouched)
        {
            playerTouches++;
        }
        if (enemyTouched)
        {
            enemyTouches++;
        }
    }

    /// <summary>
    /// playerID 1 is the player, 2 the enemy. The first point ends the match; points while the
    /// court is falling don't count, as the ball falls through the old floor's triggers.
    /// </summary>
    public void IncreaseScore(int playerID)
    {
        if (!matchStarted || inDestruction)
        {
            return;
        }
        matchStarted = false;

        if (playerID == 1)
        {
            totalWins++;
            PlayerPrefs.SetInt("totalWins", totalWins);

            // After a finished tournament a new one starts at position 6.
            int position = PlayerPrefs.GetInt("playerTournamentPosition");
            if (position <= 1)
            {
                position = 6;
                totalEnemiesToDefeat = 5;
            }
            position--;
            totalEnemiesToDefeat--;
            PlayerPrefs.SetInt("playerTournamentPosition", position);
            PlayerPrefs.SetInt("totalEnemiesToDefeat", totalEnemiesToDefeat);
            if (position == 1)
            {
                PlayerPrefs.SetInt("totalTournamentsWon", PlayerPrefs.GetInt("totalTournamentsWon") + 1);
                PlayerPrefs.SetInt("aftetTournament", 1);
            }

            PlayerPrefs.SetInt("dollarsInThisGame", winReward);
            currencyDollars += winReward;
            PlayerPrefs.SetInt("currencyDollars", currencyDollars);
            SetCurrentDollarAmoun();

            winPlayerTrophy.SetActive(true);
            _emojiManager.ShowEmoticonsPlayerWin(true);
            winPanel.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("dollarsInThisGame", 0);
            _emojiManager.ShowEmoticons(false);
            losePanel.SetActive(true);
        }
    }

    public void StartLightImpactHaptic()
    {
        Handheld.Vibrate();
    }

    public void StartMediumtImpactHaptic()
    {
        Handheld.Vibrate();
    }

    public void ShowCrossPromoDalmevan()
    {
        DalmevanSauce.ShowCrossPromo();
    }

    public void SetCurrentDollarAmoun()
    {
        dollarsText.text = "$ " + currencyDollars.ToString();
    }
}
