// Stand-in for the Google Mobile Ads SDK (an ad service, not rebuilt here): ads load at once and a
// show is logged; the rewarded video raises its events in order when shown.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Debug.Log("Ads: initialized " + appId);
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; } = "coins";
        public double Amount { get; set; } = 1;
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        /// <summary>
        /// Loading here succeeds at once; a real ad loads over the network and may fail.
        /// </summary>
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;
        public string MediationAdapterClassName() => "stand-in";

        public void Show()
        {
            loaded = false;
            Debug.Log("Ads: interstitial shown " + adUnitId);
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;
        public string MediationAdapterClassName() => "stand-in";

        public void Show()
        {
            loaded = false;
            Debug.Log("Ads: rewarded video shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            // The reward fires on every show, with fixed values; the real reward needs the video
            // watched.
            OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
