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

        // The shown ad is used up: the next due request fails, and the one after it is due again.
        ads.ShowInterstitialAdmob();
        ads.ShowInterstitialAdmob();
        Assert.Equal(1, Count("Analytics: InterstitialAdFailedToLoad"));
        Start();
        AdmobManager.instance.ShowInterstitialAdmob();
        Assert.Equal(2, Count("Ads: interstitial shown"));

        string log = Log.ToString();
        AdmobManager.instance.ShowRewardedVideoAdAdmob();
        string video = Log.ToString().Substring(log.Length);
        Assert.Matches("(?s)RewardedVideoAdOpened.*RewardedVideoStarted.*RewardedVideoAdRewarded.*RequestRewardBasedVideo.*RewardedVideoClosed", video);
        Assert.True(AdmobManager.instance.isRewardLoaded());
    }
}
