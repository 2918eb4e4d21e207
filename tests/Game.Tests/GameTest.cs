using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine, no saved preferences and the plain game cohort, and
/// plays the engine's part: frames, taps, keys and the messages the physics would send.
/// </summary>
public abstract class GameTest
{
    protected const string AdUnit = "rewarded_video";

    protected GameTest()
    {
        Host.Reset();
        DalmevanSauce.ResetStandIn();
    }

    /// <summary>
    /// The game scene after its first frame; shop can change the shop's lists before it starts.
    /// </summary>
    protected static GameScene StartScene(string cohort = "", Action<ShopManager> shop = null)
    {
        DalmevanSauce.SetPlayerCohort(cohort);
        GameScene scene = GameScene.Build();
        shop?.Invoke(scene.shopManager);
        Host.Frame();
        return scene;
    }

    protected static ShopSkinsInfo AddSkin(ShopManager shop, ShopSkinsInfo.UnlockWay way, int price = 0)
    {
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
        Host.Tap();
        Host.Frame();
    }

    protected static Collider Tagged(string tag) => GameScene.Trigger(tag, tag);

    protected static void Enter(Component target, Collider other) => target.gameObject.SendMessage("OnTriggerEnter", other);

    protected static void Exit(Component target, Collider other) => target.gameObject.SendMessage("OnTriggerExit", other);

    protected static void Hit(Component target, Collider other, float speed) =>
        target.gameObject.SendMessage("OnCollisionEnter", new Collision(other, new Vector3(0, 0, speed), new ContactPoint(new Vector3(1, 2, 3), Vector3.up)));

    /// <summary>
    /// The ad network shows the loaded video, then closes it with or without a reward.
    /// </summary>
    protected static void WatchVideo(bool rewarded)
    {
        if (rewarded)
            MoPubManager.RaiseRewardedVideoReceivedReward(AdUnit, "unlock", 1);
        MoPubManager.RaiseRewardedVideoClosed(AdUnit);
    }

    protected static void AssertNear(Vector3 expected, Vector3 actual, float tolerance = 0.05f) =>
        Assert.True((expected - actual).magnitude < tolerance, $"expected {expected}, got {actual}");
}
