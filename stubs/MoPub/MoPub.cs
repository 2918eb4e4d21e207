// Stand-in for the ad network's plug-in. There is no network: a requested video loads only when a
// host or a test plays the network's part through the Raise* methods, which raise the events the
// plug-in would. A unit has a video from its loaded event until it is shown or expires.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class MoPubWrapper
{
    public static void LoadRewardedVideoPluginsForAdUnits(string adUnit) => Debug.Log("[MoPub] plug-ins loaded for " + adUnit);
}

public static class MoPubAndroid
{
    public static void RequestRewardedVideo(string adUnitId, object mediationSettings, string keywords, string userDataKeywords, double latitude, double longitude, string customerId)
    {
        Debug.Log("[MoPub] rewarded video requested for " + adUnitId);
    }

    public static bool HasRewardedVideo(string adUnitId) => MoPubManager.loaded.Contains(adUnitId);

    /// <summary>
    /// This raises only the shown event, at once, and plays nothing. The real plug-in plays the
    /// video natively, and only the host's Raise calls bring the reward or closed events here.
    /// </summary>
    public static void ShowRewardedVideo(string adUnitId) => MoPubManager.RaiseRewardedVideoShown(adUnitId);
}

public static class MoPubManager
{
    internal static readonly HashSet<string> loaded = new HashSet<string>();

    public static event Action<string> OnRewardedVideoLoadedEvent;
    public static event Action<string, string> OnRewardedVideoFailedEvent;
    public static event Action<string, string> OnRewardedVideoFailedToPlayEvent;
    public static event Action<string> OnRewardedVideoExpiredEvent;
    public static event Action<string> OnRewardedVideoShownEvent;
    public static event Action<string> OnRewardedVideoClickedEvent;
    public static event Action<string> OnRewardedVideoClosedEvent;
    public static event Action<string> OnRewardedVideoLeavingApplicationEvent;
    public static event Action<string, string, float> OnRewardedVideoReceivedRewardEvent;

    public static void RaiseRewardedVideoLoaded(string adUnit)
    {
        loaded.Add(adUnit);
        OnRewardedVideoLoadedEvent?.Invoke(adUnit);
    }

    public static void RaiseRewardedVideoFailed(string adUnit, string errorMsg) => OnRewardedVideoFailedEvent?.Invoke(adUnit, errorMsg);

    public static void RaiseRewardedVideoFailedToPlay(string adUnit, string errorMsg) => OnRewardedVideoFailedToPlayEvent?.Invoke(adUnit, errorMsg);

    public static void RaiseRewardedVideoExpired(string adUnit)
    {
        loaded.Remove(adUnit);
        OnRewardedVideoExpiredEvent?.Invoke(adUnit);
    }

    public static void RaiseRewardedVideoShown(string adUnit)
    {
        loaded.Remove(adUnit);
        OnRewardedVideoShownEvent?.Invoke(adUnit);
    }

    public static void RaiseRewardedVideoClicked(string adUnit) => OnRewardedVideoClickedEvent?.Invoke(adUnit);

    public static void RaiseRewardedVideoClosed(string adUnit) => OnRewardedVideoClosedEvent?.Invoke(adUnit);

    public static void RaiseRewardedVideoLeavingApplication(string adUnit) => OnRewardedVideoLeavingApplicationEvent?.Invoke(adUnit);

    public static void RaiseRewardedVideoReceivedReward(string adUnit, string reward, float amount) => OnRewardedVideoReceivedRewardEvent?.Invoke(adUnit, reward, amount);

    /// <summary>
    /// Forgets the loaded videos and every subscriber, for the next test.
    /// </summary>
    internal static void ResetStandIn()
    {
        loaded.Clear();
        OnRewardedVideoLoadedEvent = null;
        OnRewardedVideoFailedEvent = null;
        OnRewardedVideoFailedToPlayEvent = null;
        OnRewardedVideoExpiredEvent = null;
        OnRewardedVideoShownEvent = null;
        OnRewardedVideoClickedEvent = null;
        OnRewardedVideoClosedEvent = null;
        OnRewardedVideoLeavingApplicationEvent = null;
        OnRewardedVideoReceivedRewardEvent = null;
    }
}
