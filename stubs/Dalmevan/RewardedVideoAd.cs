// Stand-in for the publisher SDK: the base of a mediation's rewarded video, which the game's
// MopubRewardedVideo derives from. It keeps the fetch state and hands the show callback whether a
// reward was received when the video closes.
using System;
using UnityEngine;

namespace Dalmevan.Sauce.Internal.Ads
{
    public abstract class RewardedVideoAd
    {
        readonly string _mediation;
        readonly bool _autofetch;
        protected readonly string _adUnit;
        bool _rewardReceived;
        Action<bool> _onComplete;

        protected RewardedVideoAd(string mediation, string adUnit, bool autofetch)
        {
            _mediation = mediation;
            _adUnit = adUnit;
            _autofetch = autofetch;
        }

        protected bool IsFetching { get; private set; }

        protected virtual void Fetch()
        {
            IsFetching = true;
            DebugLog("Fetch");
        }

        public virtual void Show()
        {
            _rewardReceived = false;
            DebugLog("Show");
        }

        public void Show(Action<bool> onComplete)
        {
            _onComplete = onComplete;
            Show();
        }

        public abstract bool IsLoaded();

        /// <summary>
        /// Unregisters first, so no event arrives twice.
        /// </summary>
        protected virtual void RegisterEvents()
        {
            UnregisterEvents();
        }

        protected virtual void UnregisterEvents()
        {
        }

        protected void AutoFetch()
        {
            if (_autofetch)
                Fetch();
        }

        protected void DebugLog(string message) => Debug.Log("[" + _mediation + " " + _adUnit + "] " + message);

        protected void OnAdLoadedCallback() => IsFetching = false;

        protected void OnAdFailedCallback(string errorMsg)
        {
            IsFetching = false;
            DebugLog("failed to load: " + errorMsg);
        }

        protected void OnAdFailedToPlayCallback(string errorMsg)
        {
            DebugLog("failed to play: " + errorMsg);
            Complete(false);
        }

        protected void OnAdExpiredCallback() => Fetch();

        protected void OnAdReceivedRewardCallback() => _rewardReceived = true;

        protected void OnAdClosedCallback()
        {
            Complete(_rewardReceived);
            Fetch();
        }

        void Complete(bool rewarded)
        {
            Action<bool> onComplete = _onComplete;
            _onComplete = null;
            _rewardReceived = false;
            onComplete?.Invoke(rewarded);
        }
    }
}
