/*
 * A scoring zone that credits playerID once, the first time a Ball enters its trigger.
 */
using UnityEngine;

public class ScorePoint : MonoBehaviour
{
    public int playerID;
    //player1
    //player2
    public bool scored=false;
    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Ball") && scored==false)
        {
            GameManager._theGamemanagerInstance.IncreaseScore(playerID);
            // Nothing here sets scored back to false.
            scored = true;
           

        }
    }
}
