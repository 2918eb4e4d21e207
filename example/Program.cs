// Plays the engine's part for the game scene: builds it, runs its frames through the engine
// stand-in's host API and plays one rally, then prints what the game did. An optional argument
// names the A/B cohort, for example crumblingCourts.
using System;
using UnityEngine;

string cohort = args.Length > 0 ? args[0] : "";
DalmevanSauce.SetPlayerCohort(cohort);
GameScene scene = GameScene.Build();
GameManager gm = scene.gameManager;
Host.Run(2.5f);

// The first tap starts the match and the player jumps.
Host.Tap();
Host.Frame();
Host.Frame();

// The enemy stands on its ground and the ball comes into its reach.
scene.enemy.gameObject.SendMessage("OnTriggerEnter", scene.ground);
scene.enemy.gameObject.SendMessage("OnTriggerEnter", scene.reach);

if (cohort == "crumblingCourts")
{
    // A hard smash from the player, then the ball hits the enemy.
    var contact = new ContactPoint(scene.ball.transform.position, Vector3.up);
    scene.ball.SendMessage("OnCollisionEnter", new Collision(scene.player.GetComponent<Collider>(), new Vector3(0, 0, 120), contact));
    scene.enemy.gameObject.SendMessage("OnCollisionEnter", new Collision(scene.ball.GetComponent<Collider>(), new Vector3(0, 0, 40), contact));
    Console.WriteLine("Court fell:           " + gm._destroyCourt.breakedCourt.activeSelf + " (time scale " + Time.timeScale + ")");
    Host.Run(2f);
}

// The ball lands in the enemy's court.
scene.enemyCourt.gameObject.SendMessage("OnTriggerEnter", scene.ball.GetComponent<Collider>());
Host.Frame();

Console.WriteLine("Jump thrust:          " + scene.player.thrust + ", total jumps " + gm.totalJumps);
Console.WriteLine("Enemy animation:      " + scene.enemy.EnemyAnim.GetComponent<Animator>().lastPlayed);
Console.WriteLine("Result:               " + (gm.winPanel.activeSelf ? "won" : gm.losePanel.activeSelf ? "lost" : "none"));
Console.WriteLine("Total wins:           " + PlayerPrefs.GetInt("totalWins"));
Console.WriteLine("Tournament position:  " + PlayerPrefs.GetInt("playerTournamentPosition") + ", enemies to defeat " + PlayerPrefs.GetInt("totalEnemiesToDefeat"));
Console.WriteLine("Dollars:              " + PlayerPrefs.GetInt("dollarsInThisGame") + " this game, " + PlayerPrefs.GetInt("currencyDollars") + " in all, shown \"" + gm.dollarsText.text + "\"");
Console.WriteLine("Super smashes:        " + gm.smatches);
Console.WriteLine("Events tracked:       " + string.Join(", ", DalmevanSauce.TrackedEvents));
