/*
 * Adapts the MoPub Android rewarded-video API to the shared RewardedVideoAd base for a single ad
 * unit. The constructor loads plugins for the unit, subscribes to MoPubManager's static
 * rewarded-video events and starts auto-fetching. Each MoPub handler drops events for other ad
 * units and forwards the rest to the matching base-class callback, while shown, clicked and
 * leaving-application events are only logged. Whether an ad is ready is asked of MoPub each time
 * rather than tracked locally.
 */
using UnityEngine;

namespace Dalmevan.Sauce.Internal.Ads.MopubMediation
{
    public class MopubRewardedVideo : RewardedVideoAd
    {
        public MopubRewardedVideo(string adUnit, bool autofetch) : base("Mopub", adUnit, autofetch)
        {
            MoPubWrapper.LoadRewardedVideoPluginsForAdUnits (adUnit);

            // Events are hooked before AutoFetch so the loaded or failed result of the first
            // request reaches the handlers.
            RegisterEvents ();
            AutoFetch();
        }

        protected override void Fetch()
        {
            // Skips the native request while one is in flight or an ad is already available, so
            // repeated auto-fetches do not stack requests.
            if (IsFetching || IsLoaded())
                return;
            
            base.Fetch();
            MoPubAndroid.RequestRewardedVideo(_adUnit, null, null, null, 99999, 99999, null);
        }

        public override void Show()
        {
            base.Show();
            MoPubAndroid.ShowRewardedVideo(_adUnit);
        }

        public override bool IsLoaded()
        {
            // Queries MoPub directly, so an ad that has expired or been shown reports false
            // without any local flag.
            return MoPubAndroid.HasRewardedVideo(_adUnit);
        }

        protected override void RegisterEvents()
        {
            base.RegisterEvents();

            MoPubManager.OnRewardedVideoLoadedEvent += OnMoPubLoadedEvent;
            MoPubManager.OnRewardedVideoFailedEvent += OnMoPubFailedEvent;
            MoPubManager.OnRewardedVideoFailedToPlayEvent += OnMoPubFailedToPlayEvent;
            MoPubManager.OnRewardedVideoExpiredEvent += OnMoPubExpiredEvent;

            MoPubManager.OnRewardedVideoShownEvent += OnMoPubShownEvent;
            MoPubManager.OnRewardedVideoClickedEvent += OnMoPubClickedEvent;
            MoPubManager.OnRewardedVideoClosedEvent += OnMoPubClosedEvent;
            MoPubManager.OnRewardedVideoLeavingApplicationEvent += OnMoPubLeavingApplicationEvent;
            MoPubManager.OnRewardedVideoReceivedRewardEvent += OnMoPubReceivedRewardEvent;
        }

        // Unregister all events to prevent getting them multiple time in case Ad is fetched multiple times
        protected override void UnregisterEvents()
        {
            base.UnregisterEvents();

            MoPubManager.OnRewardedVideoLoadedEvent -= OnMoPubLoadedEvent;
            MoPubManager.OnRewardedVideoFailedEvent -= OnMoPubFailedEvent;
            MoPubManager.OnRewardedVideoFailedToPlayEvent -= OnMoPubFailedToPlayEvent;
            MoPubManager.OnRewardedVideoExpiredEvent -= OnMoPubExpiredEvent;
			
            MoPubManager.OnRewardedVideoShownEvent -= OnMoPubShownEvent;
            MoPubManager.OnRewardedVideoClickedEvent -= OnMoPubClickedEvent;
            MoPubManager.OnRewardedVideoClosedEvent -= OnMoPubClosedEvent;
            MoPubManager.OnRewardedVideoLeavingApplicationEvent -= OnMoPubLeavingApplicationEvent;
            MoPubManager.OnRewardedVideoReceivedRewardEvent -= OnMoPubReceivedRewardEvent;
        }

        private void OnMoPubLoadedEvent(string adUnit)
        {
            // MoPubManager events are static and fire for every ad unit, so each handler ignores
            // other units' ids; without this check, several instances would react to each other's
            // ads.
            if (adUnit != _adUnit)
                return;

            OnAdLoadedCallback();
        }

        private void OnMoPubFailedEvent(string adUnit, string errorMsg)
        {
            if (adUnit != _adUnit)
                return;

            OnAdFailedCallback(errorMsg);
        }

        private void OnMoPubFailedToPlayEvent(string adUnit, string errorMsg)
        {
            if (adUnit != _adUnit)
                return;

            OnAdFailedToPlayCallback(errorMsg);
        }

        private void OnMoPubExpiredEvent(string adUnit)
        {
            if (adUnit != _adUnit)
                return;

            OnAdExpiredCallback();
        }

        /// <summary>
        /// The reward name and amount are discarded; the base callback receives no reward data.
        /// </summary>
        private void OnMoPubReceivedRewardEvent(string adunit, string reward, float amount)
        {
            if (adunit != _adUnit)
                return;

            OnAdReceivedRewardCallback();
        }

        private void OnMoPubClosedEvent(string adUnit)
        {
            if (adUnit != _adUnit)
                return;

            OnAdClosedCallback();
        }

        private void OnMoPubShownEvent(string adUnit)
        {
            if (adUnit != _adUnit)
                return;

            // Shown, clicked and leaving-application events are only logged and reach no base
            // callback.
            DebugLog("OnMoPubShownEvent");
        }

        private void OnMoPubClickedEvent(string adUnit)
        {
            if (adUnit != _adUnit)
                return;

            DebugLog("OnMoPubClickedEvent");
        }

        private void OnMoPubLeavingApplicationEvent(string adUnit)
        {
            if (adUnit != _adUnit)
                return;

            DebugLog("OnMoPubLeavingApplicationEvent");
        }
    }
}
