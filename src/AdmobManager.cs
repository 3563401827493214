/*
 * Loads and shows Google Mobile Ads interstitial and rewarded video ads, and reports their
 * lifecycle to Firebase Analytics. Awake publishes the static instance and may take the
 * interstitial frequency from Remote Config. Start picks the ad unit IDs, initializes the SDK,
 * loads the first interstitial, subscribes to the shared rewarded ad's events and loads a rewarded
 * video. An interstitial is shown only on every interstitialFrequency-th call to
 * ShowInterstitialAdmob, and each shown one triggers a fresh load. A closed rewarded video
 * triggers the next load, and a granted reward is passed on to GameManager.instance.getReward.
 */
using System;
using Firebase.Analytics;
using Firebase.RemoteConfig;
using GoogleMobileAds.Api;
using UnityEngine;

public class AdmobManager : MonoBehaviour
{
    public bool enableTestMode;

    public string appID;

    public static AdmobManager instance { get; set; }

    /// <summary>
    /// Show interval for interstitials. With the default 6, only every sixth show request displays
    /// an ad. Awake may overwrite it.
    /// </summary>
    public long interstitialFrequency = 6;
    /// <summary>
    /// Static, so the request count is kept when a new manager instance is created, for example in
    /// a reloaded scene.
    /// </summary>
    private static int interstitialCounter;

    private void Awake()
    {
        instance = this;
        // Read only when RemoteConfig.UseRemoteConfig is set. Otherwise the Inspector or default
        // value stays.
        if (RemoteConfig.UseRemoteConfig)
        {
            interstitialFrequency = FirebaseRemoteConfig.GetValue("interstitial_frequency").LongValue;
        }
    }

    public string interstitialID;
    public string rewardedVideoAdsID;
    public InterstitialAd interstitial;
    public RewardBasedVideoAd rewardBasedVideo;

    public void Start()
    {
        // This has to run before InitializeAdmob and RequestRewardBasedVideo below, because both
        // read these IDs.
        if (enableTestMode)
        {
            interstitialID = "ca-app-pub-3940256099942544/1033173712";
            rewardedVideoAdsID = "ca-app-pub-3940256099942544/5224354917";
        }

        MobileAds.Initialize(appID);
        // Loads the first interstitial so that ShowInterstitialAdmob has an ad object to check.
        InitializeAdmob();

        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // RewardBasedVideoAd is a singleton, so handlers should only be registered once.
        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

        // The handlers are attached first so that the loaded or failed events of this first
        // request are received.
        RequestRewardBasedVideo();
    }

    private void OnDestroy()
    {
        // The shared ad outlives this manager, so its handlers come off with it.
        RewardBasedVideoAd.Instance.OnAdLoaded -= this.HandleRewardBasedVideoLoaded;
        RewardBasedVideoAd.Instance.OnAdFailedToLoad -= this.HandleRewardBasedVideoFailedToLoad;
        RewardBasedVideoAd.Instance.OnAdOpening -= this.HandleRewardBasedVideoOpened;
        RewardBasedVideoAd.Instance.OnAdStarted -= this.HandleRewardBasedVideoStarted;
        RewardBasedVideoAd.Instance.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
        RewardBasedVideoAd.Instance.OnAdClosed -= this.HandleRewardBasedVideoClosed;
        RewardBasedVideoAd.Instance.OnAdLeavingApplication -= this.HandleRewardBasedVideoLeftApplication;
    }

    /// <summary>
    /// Replaces the interstitial field with a new ad object on every call. The previous one is no
    /// longer referenced here.
    /// </summary>
    private void RequestInterstitialAdmob()
    {
        interstitial = new InterstitialAd(interstitialID);
        AdRequest RequestAd = new AdRequest.Builder().Build();
        interstitial.LoadAd(RequestAd);
    }

    public void RequestRewardBasedVideo()
    {
        // Skips the request while a rewarded video is already loaded, so repeated calls do not
        // reload a ready ad.
        if (!isRewardLoaded())
        {
            Debug.Log("AdmobManager.cs - RequestRewardBasedVideo() function has started");
            string adUnitId = rewardedVideoAdsID;
            Debug.Log("AdmobManager.cs - RequestRewardBasedVideo() - adUnitId:" + adUnitId);

            AdRequest RequestAd = new AdRequest.Builder().Build();
            rewardBasedVideo.LoadAd(RequestAd, adUnitId);
        }
    }

    public void InitializeAdmob()
    {
        RequestInterstitialAdmob();
    }

    public void ShowInterstitialAdmob()
    {
        interstitialCounter++;
        // With frequency 6, calls 1 to 5 only count. Call 6 gives 6 % 6 == 0 and tries to show an
        // ad.
        if (interstitialCounter % interstitialFrequency == 0)
        {
            if (interstitial.IsLoaded())
            {
                //firebase CustomEvent - interstitial successfully loaded
                FirebaseEvents.InterstitialLoaded(interstitial.MediationAdapterClassName());
                Debug.Log("AdmobManager.cs - ShowInterstitialAdmob - interstitial loaded");
                interstitial.Show();
                // A shown interstitial is used up, so the next one is requested at once.
                RequestInterstitialAdmob();
            }
            else
            {
                FirebaseAnalytics.LogEvent("InterstitialAdFailedToLoad");
                Debug.Log("AdmobManager.cs - ShowInterstitialAdmob - interstitial not loaded");
                // Undoing the increment makes the next call the next attempt. With frequency 6, a
                // failed attempt at 6 drops the counter to 5, so call 7 retries instead of call
                // 12.
                interstitialCounter--;
            }
        }
    }

    //this one is to show the rewarded ad
    public void ShowRewardedVideoAdAdmob()
    {
        // No new video is requested here. The next load starts from HandleRewardBasedVideoClosed.
        if (rewardBasedVideo.IsLoaded())
        {
            Debug.Log("AdmobManager.cs - Rewarded was loaded succesfully!");
            rewardBasedVideo.Show();
        }
        else
        {
            Debug.Log("AdmobManager.cs - Rewarded was not loaded!");
        }
    }




    //This one is to show if the rewarded is loaded
    public bool isRewardLoaded()
    {
        Debug.Log("AdmobManager.cs - inside the function isRewardLoaded. adapter: " + rewardBasedVideo.MediationAdapterClassName());
        Debug.Log("AdmobManager.cs - inside the function isRewardLoaded. LOADED:" + rewardBasedVideo.IsLoaded().ToString());
        return rewardBasedVideo.IsLoaded();
    }

    /// <summary>
    /// Logs the user's choice to Firebase first, then shows the video only if one is loaded.
    /// Nothing is requested when none is loaded.
    /// </summary>
    private void UserOptToWatchAd()
    {
        //firebase CustomEvent - started watching rewarded ad
        FirebaseEvents.UserOptToWatchAd();


        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }



    //Rewarded video ad is from here~!
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoFailedToLoad event received with message: "
                  + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
        // Each lifecycle handler passes the mediation adapter class name along with its Firebase
        // event.
        FirebaseEvents.RewardOpened(rewardBasedVideo.MediationAdapterClassName());
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
        FirebaseEvents.RewardStarted(rewardBasedVideo.MediationAdapterClassName());
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // Requesting on close keeps a video ready for the next ShowRewardedVideoAdAdmob call.
        // RequestRewardBasedVideo skips the load if a video is still loaded.
        RequestRewardBasedVideo();
        print("HandleRewardBasedVideoClosed event received");
        FirebaseEvents.RewardClosed(rewardBasedVideo.MediationAdapterClassName());
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        print("HandleRewardBasedVideoRewarded event received");
        FirebaseEvents.RewardRewarded(rewardBasedVideo.MediationAdapterClassName());
        // The game-side reward is granted only here, when the SDK raises its reward event, and not
        // when the video opens or closes.
        GameManager.instance.getReward();
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
        FirebaseEvents.RewardLeftApplication(rewardBasedVideo.MediationAdapterClassName());
    }
}
