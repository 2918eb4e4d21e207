/*
 * Base class for the game's xUnit tests. Each test gets a fresh instance, and the constructor
 * clears the shared static engine state, which is also why the assembly runs tests one at a time.
 * The helpers act for the engine: they build scenes and shops, run frames, send trigger and
 * collision messages, raise the ad network's events, and set up the tournament ladder from saved
 * preferences.
 */
using System;
using System.Linq;
using Dalmevan.Sauce.Components;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine, no saved preferences and the plain game cohort, and
/// plays the engine's part: frames, taps, keys and the messages the physics would send.
/// </summary>
public abstract class GameTest
{
    /// <summary>
    /// WatchVideo passes this ad unit id to both the reward event and the close event.
    /// </summary>
    protected const string AdUnit = "rewarded_video";

    /// <summary>
    /// Seeds for Random.InitState that make DestroyCourt's 50% roll break the court, or hold.
    /// </summary>
    protected const int RollBreaks = 0, RollHolds = 1;

    protected GameTest()
    {
        // Time, input, preferences and scenes live in static classes, so without this reset a test
        // would inherit the previous test's state.
        Host.Reset();
        DalmevanSauce.ResetStandIn();
    }

    /// <summary>
    /// The game scene after its first frame; shop can change the shop's lists before it starts.
    /// </summary>
    protected static GameScene StartScene(string cohort = "", Action<ShopManager> shop = null)
    {
        // The cohort is set before the scene is built, and the shop callback runs before the first
        // frame, so any changes to the lists are in place when that frame runs.
        DalmevanSauce.SetPlayerCohort(cohort);
        GameScene scene = GameScene.Build();
        shop?.Invoke(scene.shopManager);
        Host.Frame();
        return scene;
    }

    protected static ShopSkinsInfo AddSkin(ShopManager shop, ShopSkinsInfo.UnlockWay way, int price = 0)
    {
        // The name and model index come from the list count before the add. With two skins already
        // listed, the new skin is Skin2. Only an Owned skin is created without needToUnlock.
        var skin = new ShopSkinsInfo
        {
            playerModel = GameScene.Character("Skin" + shop.skinModels.Count),
            playerName = "Skin" + shop.skinModels.Count,
            needToUnlock = way != ShopSkinsInfo.UnlockWay.Owned,
            unlockType = way,
            skinCurrencyUnlock = price
        };
        shop.skinModels.Add(skin);
        return skin;
    }

    protected static void Tap()
    {
        // The tap only becomes input seen by the scripts when a frame runs, so the frame follows
        // straight after it.
        Host.Tap();
        Host.Frame();
    }

    /// <summary>
    /// Builds a trigger collider whose name and tag are both the given string.
    /// </summary>
    protected static Collider Tagged(string tag) => GameScene.Trigger(tag, tag);

    protected static void Enter(Component target, Collider other) => target.gameObject.SendMessage("OnTriggerEnter", other);

    protected static void Exit(Component target, Collider other) => target.gameObject.SendMessage("OnTriggerExit", other);

    /// <summary>
    /// The speed becomes the z component of the collision's vector. The contact point is fixed at
    /// (1, 2, 3) with an upward normal.
    /// </summary>
    protected static void Hit(Component target, Collider other, float speed) =>
        target.gameObject.SendMessage("OnCollisionEnter", new Collision(other, new Vector3(0, 0, speed), new ContactPoint(new Vector3(1, 2, 3), Vector3.up)));

    /// <summary>
    /// The ad network shows the loaded video, then closes it with or without a reward.
    /// </summary>
    protected static void WatchVideo(bool rewarded)
    {
        // The reward event fires only when rewarded and always before the close, so a listener has
        // recorded the reward by the time it handles the close.
        if (rewarded)
            MoPubManager.RaiseRewardedVideoReceivedReward(AdUnit, "unlock", 1);
        MoPubManager.RaiseRewardedVideoClosed(AdUnit);
    }

    /// <summary>
    /// Passes only when the distance between the two vectors is strictly below the tolerance.
    /// </summary>
    protected static void AssertNear(Vector3 expected, Vector3 actual, float tolerance = 0.05f) =>
        Assert.True((expected - actual).magnitude < tolerance, $"expected {expected}, got {actual}");

    /// <summary>
    /// Locked items of every kind: skins 2 (reward video) and 3 (a goal), and item 1 of the balls,
    /// custom characters, hats and glasses (reward video).
    /// </summary>
    protected static void LockedItems(ShopManager shop)
    {
        AddSkin(shop, ShopSkinsInfo.UnlockWay.UnlockRV);
        AddSkin(shop, ShopSkinsInfo.UnlockWay.Win100matches);
        shop.ballSkins.Add(new BallInfo { ballModel = GameScene.Prefab("Ball1"), ballFeverModel = GameScene.Prefab("Ball1Fever"), needToUnlock = true, unlockType = BallInfo.UnlockWay.UnlockRV });
        shop.customSkinModels.Add(new CustomSkinInfo { playerModel = GameScene.Character("Custom1"), needToUnlock = true, unlockType = CustomSkinInfo.UnlockWay.UnlockRV });
        shop.customHatsModels.Add(new CustomHatsInfo { hatModel = GameScene.Prefab("Hat1"), needToUnlock = true, unlockType = CustomHatsInfo.UnlockWay.UnlockRV });
        shop.customGlassesModels.Add(new CustomGlassesInfo { glassesModel = GameScene.Prefab("Glasses1"), needToUnlock = true, unlockType = CustomGlassesInfo.UnlockWay.UnlockRV });
    }

    /// <summary>
    /// All five store buttons are created with a Button component, but only the no-ads button is
    /// explicitly activated.
    /// </summary>
    protected static IapManager Store() => Host.Add<IapManager>(new GameObject("Store"), iap =>
    {
        iap.buttonNoads = With<Button>("ButtonNoAds");
        iap.buttonSkin = With<Button>("ButtonSkin");
        iap.buttonCustom = With<Button>("ButtonCustom");
        iap.buttonBall = With<Button>("ButtonBall");
        iap.buttonPremium = With<Button>("ButtonPremium");
        iap.buttonNoads.SetActive(true);
    });

    protected static GameObject With<T>(string name) where T : Component
    {
        var go = new GameObject(name);
        go.AddComponent<T>();
        return go;
    }

    /// <summary>
    /// The ladder scene with ten opponents in the list and an Animator on every stair.
    /// </summary>
    protected static NewTournamentSystem Ladder(int position, int wins)
    {
        // The position and win count are written before any component is added, so they are
        // already saved when the ladder reads them.
        PlayerPrefs.SetInt("playerTournamentPosition", position);
        PlayerPrefs.SetInt("totalWins", wins);
        NewTournamentList list = Host.Add<NewTournamentList>(new GameObject("List"));
        // Adds ten opponents, named Enemy0 to Enemy9.
        for (int i = 0; i < 10; i++)
            list.newtournamentModels.Add(new TornamentSpace { enemyModel = GameScene.Character("Enemy" + i), enemyName = "Enemy" + i });
        GameObject background = Background();
        return Host.Add<NewTournamentSystem>(new GameObject("Ladder"), t =>
        {
            t.newTournamentList = list;
            t.skinModels = new[] { GameScene.Character("Player") };
            t.changeBackground = background;
            t.playerParent1 = With<Animator>("PlayerStair1");
            t.playerParent2 = With<Animator>("PlayerStair2");
            t.playerParent3 = With<Animator>("PlayerStair3");
            t.playerParent4 = With<Animator>("PlayerStair4");
            t.playerParent5 = With<Animator>("PlayerStair5");
            t.enemyParent1 = With<Animator>("EnemyStair1");
            t.enemyParent2 = With<Animator>("EnemyStair2");
            t.enemyParent3 = With<Animator>("EnemyStair3");
            t.enemyParent4 = With<Animator>("EnemyStair4");
            t.enemyParent5 = With<Animator>("EnemyStair5");
        });
    }

    /// <summary>
    /// Expects each enemy stair to hold exactly one child with an Animator. Single throws if a
    /// stair has no children or more than one.
    /// </summary>
    protected static Animator[] Opponents(NewTournamentSystem ladder) =>
        new[] { ladder.enemyParent1, ladder.enemyParent2, ladder.enemyParent3, ladder.enemyParent4, ladder.enemyParent5 }
            .Select(stair => stair.transform.Cast<Transform>().Single().GetComponent<Animator>()).ToArray();

    protected static GameObject Background()
    {
        var background = new GameObject("Background");
        background.AddComponent<Camera>();
        // The background cycles from red to blue.
        Host.Add<LerpColor>(background, l => l.theColors = new[] { new Color(1, 0, 0), new Color(0, 0, 1) });
        return background;
    }

    protected static void EnterScene(int index)
    {
        // The load takes effect at the end of a frame, so the frame that follows is what switches
        // the active scene.
        SceneManager.LoadScene(index);
        Host.Frame();
    }
}
