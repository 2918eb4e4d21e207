using UnityEngine;

public class LeaderboardManager : MonoBehaviour
{
    /// <summary>
    /// Static, so shared by all instances and kept across scene loads; nothing shown here ever sets
    /// it true.
    /// </summary>
    public static bool loggedIN = false;
    // Start is called before the first frame update
    void Start()
    {

    }
    public static void AuthenticateToGameCenter()
    {
}
    /// <summary>
    /// Does nothing unless loggedIN is true.
    /// </summary>
    public static void ReportScore(long score, string leaderboardID)
    {
        if (loggedIN)
        {
            
        }
    }

    public static void ShowLeaderboard()
    {
    }
}
