/*
 * Tests how a served remote config switches the menu. Shop, challenges and daily gift can be
 * turned off, and the interstitial frequency is read from it. With challenges alone off, the medal
 * counter goes and medal-priced balls are sold, and kept, at their trophy price.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RemoteConfigTests : GameTest
{
    [Fact]
    public void RemoteFlagsSwitchTheShopChallengesGiftAndAdFrequency()
    {
        Serve("{\"use_shop\": false, \"use_challenges\": true, \"use_daily_gift\": false, \"interstitial_frequency\": 3}");
        Start();
        Assert.Null(GameObject.Find("DailyGiftPanel"));
        Assert.NotNull(GameObject.Find("StartGame"));
        Assert.Null(GameObject.Find("OpenShop"));
        Assert.Null(GameObject.Find("OpenChallenges"));
        Assert.Null(GameObject.Find("TrophiesCounter"));
        Assert.Null(GameObject.Find("MedalsCounter"));
        // The served frequency of 3 replaces the default of 5.
        Assert.Equal(3, AdmobManager.instance.interstitialFrequency);

        // Challenges off alone: the shop stays, medals go and medal prices become trophies.
        Serve("{\"use_challenges\": false}");
        Start();
        Do("click OnGetClick");
        Assert.NotNull(GameObject.Find("OpenShop"));
        Assert.NotNull(GameObject.Find("TrophiesCounter"));
        Assert.Null(GameObject.Find("OpenChallenges"));
        Assert.Null(GameObject.Find("MedalsCounter"));
        Assert.Equal(5, AdmobManager.instance.interstitialFrequency);

        // The shop shows the medal-priced Bowlingball at its trophy price, and buying it takes that.
        Do("click OpenShop");
        // Tile 3 is the Bowlingball, expected at 150 trophies.
        Transform bowling = Item(3);
        Assert.Equal("150", bowling.Find("PriceDisplay").GetComponent<Text>().text);
        int coins = GameManager.Coins;
        Do("click OnBuyBtnClick 2");
        Assert.Equal(coins - 150, GameManager.Coins);
        Assert.True(bowling.Find("Selected").gameObject.activeSelf);
        Do("click CloseShop");
        Frames(2);
        Do("click StartGame");
        Product ball = GameManager.instance.CurrentBall.GetComponent<Product>();
        // The ball in play keeps the trophy price and type it was bought at.
        Assert.Equal(150, ball.Price);
        Assert.Equal("Trophy", ball.CoinType);
    }
}
