// Stand-in for the publisher SDK: A/B cohorts, analytics, rewarded videos, the store and the
// cross promotion. There is no remote service: the cohort is what a host or a test sets, events
// are kept in order, videos come through the game's MopubRewardedVideo and the ad network
// stand-in, and the store only initializes and shows the prices of DalmevanSettings; it makes no
// purchase, so everything stays unpaid.
using System;
using System.Collections.Generic;
using Dalmevan.Sauce;
using Dalmevan.Sauce.Internal.Ads.MopubMediation;
using UnityEngine;

public static class DalmevanSauce
{
    static string _cohort = "";
    static DalmevanSettings _settings;
    static MopubRewardedVideo _rewardedVideo;
    static IPurchaseDelegate _purchaseDelegate;

    /// <summary>
    /// Stand-in only: the analytics events tracked, in order.
    /// </summary>
    public static readonly List<string> TrackedEvents = new List<string>();

    /// <summary>
    /// Stand-in only: how often the cross promotion was shown.
    /// </summary>
    public static int CrossPromoShown;

    /// <summary>
    /// The cohort the remote settings would give; "" is the plain game.
    /// </summary>
    public static string GetPlayerCohort() => _cohort;

    /// <summary>
    /// Stand-in only: the cohort that the remote settings would hand out.
    /// </summary>
    public static void SetPlayerCohort(string cohort) => _cohort = cohort;

    public static void TrackCustomEvent(string eventName)
    {
        Debug.Log("[analytics] " + eventName);
        TrackedEvents.Add(eventName);
    }

    public static bool IsRewardedVideoAvailable() => RewardedVideo.IsLoaded();

    /// <summary>
    /// onComplete gets true when the video closes after a reward, false otherwise.
    /// </summary>
    public static void ShowRewardedVideo(Action<bool> onComplete) => RewardedVideo.Show(onComplete);

    public static void RegisterPurchaseDelegate(IPurchaseDelegate purchaseDelegate)
    {
        _purchaseDelegate = purchaseDelegate;
        purchaseDelegate.OnInitializeSuccess();
    }

    /// <summary>
    /// The price text of a product the store lists, "" for any other id.
    /// </summary>
    public static string GetLocalizedProductPrice(string productId)
    {
        foreach (DalmevanSettings.Product product in Settings.Products)
        {
            if (product.ProductId == productId)
                return product.Price;
        }
        return "";
    }

    public static void ShowCrossPromo()
    {
        Debug.Log("[ads] cross promotion shown");
        CrossPromoShown++;
    }

    /// <summary>
    /// Stand-in only: forgets the cohort, the events, the video and the network's state, for the
    /// next test.
    /// </summary>
    public static void ResetStandIn()
    {
        _cohort = "";
        TrackedEvents.Clear();
        CrossPromoShown = 0;
        _rewardedVideo = null;
        _purchaseDelegate = null;
        MoPubManager.ResetStandIn();
    }

    static DalmevanSettings Settings => _settings ??= Resources.Load<DalmevanSettings>("DalmevanSettings");

    static MopubRewardedVideo RewardedVideo => _rewardedVideo ??= new MopubRewardedVideo(Settings.RewardedVideoAdUnit, true);
}

namespace DalmevanInteractive.Sauce
{
}
