using System.Text.RegularExpressions;
using Xunit;

public class AdsTests : GameTest
{
    int Count(string line) => Regex.Matches(Log.ToString(), Regex.Escape(line)).Count;

    [Fact]
    public void AnInterstitialEveryNthRequestAFailedShowRetriedAndTheVideoReloads()
    {
        Serve("{\"interstitial_frequency\": 2}");
        Start();
        AdmobManager ads = AdmobManager.instance;
        Assert.Equal(2, ads.interstitialFrequency);
        ads.ShowInterstitialAdmob();
        if (Count("Ads: interstitial shown") == 0) ads.ShowInterstitialAdmob();
        Assert.Equal(1, Count("Ads: interstitial shown"));

        // The shown ad is replaced by a new one, so the next due request shows again.
        ads.ShowInterstitialAdmob();
        ads.ShowInterstitialAdmob();
        Assert.Equal(2, Count("Ads: interstitial shown"));

        // An ad that is not loaded fails, and the request after it is due again.
        ads.interstitial = new GoogleMobileAds.Api.InterstitialAd("not loaded");
        ads.ShowInterstitialAdmob();
        ads.ShowInterstitialAdmob();
        Assert.Equal(1, Count("Analytics: InterstitialAdFailedToLoad"));
        Start();
        AdmobManager.instance.ShowInterstitialAdmob();
        Assert.Equal(3, Count("Ads: interstitial shown"));

        string log = Log.ToString();
        AdmobManager.instance.ShowRewardedVideoAdAdmob();
        string video = Log.ToString().Substring(log.Length);
        Assert.Matches("(?s)RewardedVideoAdOpened.*RewardedVideoStarted.*RewardedVideoAdRewarded.*RequestRewardBasedVideo.*RewardedVideoClosed", video);
        Assert.True(AdmobManager.instance.isRewardLoaded());
    }
}
