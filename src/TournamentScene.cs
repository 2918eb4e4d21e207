/*
 * Holds the player and enemy models and plays named Animator states on them. AnimateNext starts
 * both in Idle. WinScene shows the light streaks and trophy and plays TournamentWin on the player
 * and Loose on the enemy.
 */
using UnityEngine;

public class TournamentScene : MonoBehaviour
{
    public GameObject PlayerAnim;
    public GameObject lightStreaks;
    public GameObject trophy;
    public GameObject EnemyAnim;

    Animator playerAnim;
    Animator enemyAnim;

    void Start()
    {
        Tournament();
    }

    public void AnimateNext()
    {
        playerAnim = PlayerAnim.GetComponent<Animator>();
        playerAnim.Play("Idle");
        enemyAnim = EnemyAnim.GetComponent<Animator>();
        enemyAnim.Play("Idle");
    }
    void Update()
    {
    }
    void Tournament()
    {
    }
    void WinScene()
    {
        // ENable light streaks and trophy
        lightStreaks.SetActive(true);
        trophy.SetActive(true);

        playerAnim = PlayerAnim.GetComponent<Animator>();
        playerAnim.Play("TournamentWin");
        enemyAnim = EnemyAnim.GetComponent<Animator>();
        enemyAnim.Play("Loose");
    }
}
