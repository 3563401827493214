/*
 * Static helpers that turn game and ad events into Firebase Analytics events. Each helper makes
 * one LogEvent call. Most use the standard Firebase event and parameter names, while the ad
 * helpers log custom event names with a single string parameter. The MonoBehaviour methods are
 * empty, so callers use the static methods directly without an instance.
 */
using UnityEngine;
using Firebase.Analytics;

public class FirebaseEvents : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Logs the standard level-up event with the level number and the trophies collected as the
    /// score. The overload further down sends only the level under the level-name parameter.
    /// </summary>
    public static void LevelUp(int LvlNum, int TrophiesCollected)
    {
        Parameter[] Parameters = {
            new Parameter(FirebaseAnalytics.ParameterLevel, LvlNum
                ),
            new Parameter(FirebaseAnalytics.ParameterScore, TrophiesCollected
                )
        };

        FirebaseAnalytics.LogEvent(
            FirebaseAnalytics.EventLevelUp,
            Parameters);
    }

    /// <summary>
    /// Logs a purchase made with in-game currency: the item name, the amount spent and which
    /// currency was used.
    /// </summary>
    public static void SpendVirtualCurrency(string ProductName, string virtualCurrencyName, int value)
    {
        FirebaseAnalytics.LogEvent(
    FirebaseAnalytics.EventSpendVirtualCurrency,
    new Parameter(FirebaseAnalytics.ParameterItemName, ProductName),
    new Parameter(FirebaseAnalytics.ParameterValue, value),
    new Parameter(FirebaseAnalytics.ParameterVirtualCurrencyName, virtualCurrencyName)
);
    }
    /// <summary>
    /// Logs the same earn-currency event as EarnVirtualCurrency below, taking the currency name
    /// first.
    /// </summary>
    public static void EarnVirtualCoins(string virtualCurrencyName, int value)
    {
        FirebaseAnalytics.LogEvent(
    FirebaseAnalytics.EventEarnVirtualCurrency,
    new Parameter(FirebaseAnalytics.ParameterValue, value),
    new Parameter(FirebaseAnalytics.ParameterVirtualCurrencyName, virtualCurrencyName)
);
    }

    /// <summary>
    /// The level number is sent as a string under the level-name parameter.
    /// </summary>
    public static void LevelStart(int Lvl)
    {
        string vLvl = "" + Lvl;

        FirebaseAnalytics.LogEvent(
        FirebaseAnalytics.EventLevelStart,
        new Parameter(FirebaseAnalytics.ParameterLevelName, vLvl));
    }

    /// <summary>
    /// Success is sent as the string "win" or "lose", not as a boolean.
    /// </summary>
    public static void LevelEnd(int Lvl, bool success)
    {
        string vLvl = "" + Lvl;
        string vSuccess = success ? "win" : "lose";

        FirebaseAnalytics.LogEvent(
        FirebaseAnalytics.EventLevelEnd,
        new Parameter(FirebaseAnalytics.ParameterLevelName, vLvl),
        new Parameter(FirebaseAnalytics.ParameterSuccess, vSuccess));
    }

    /// <summary>
    /// Unlike the overload above, this sends the level as an integer under the level-name parameter
    /// and has no score.
    /// </summary>
    public static void LevelUp(int Lvl)
    {
        FirebaseAnalytics.LogEvent(
        FirebaseAnalytics.EventLevelUp,
        new Parameter(FirebaseAnalytics.ParameterLevelName, Lvl));
    }

    public static void UnlockAchievement(string achievementId)
    {
        FirebaseAnalytics.LogEvent(
        FirebaseAnalytics.EventUnlockAchievement,
        new Parameter(FirebaseAnalytics.ParameterAchievementId, achievementId));
    }

    /// <summary>
    /// The ad helpers below each log a custom event with one string parameter. This one and the
    /// rewarded-video helpers take the value under the name "AD_NETWORK_REV".
    /// </summary>
    public static void InterstitialLoaded(string AD_NETWORK_REV)
    {
        FirebaseAnalytics.LogEvent("InterstitialAdLoaded", "AD_NETWORK_REV", AD_NETWORK_REV);
    }

    public static void RewardFailedToLoad(string errorMsg)
    {
        FirebaseAnalytics.LogEvent("RewardVideoAdFailedToLoad", "Error_msg", errorMsg);
    }

    public static void RewardOpened(string AD_NETWORK_REV)
    {
        FirebaseAnalytics.LogEvent("RewardedVideoAdOpened", "AD_NETWORK_REV", AD_NETWORK_REV);
    }

    public static void RewardStarted(string AD_NETWORK_REV)
    {
        FirebaseAnalytics.LogEvent("RewardedVideoStarted", "AD_NETWORK_REV", AD_NETWORK_REV);
    }

    public static void RewardClosed(string AD_NETWORK_REV)
    {
        FirebaseAnalytics.LogEvent("RewardedVideoClosed", "AD_NETWORK_REV", AD_NETWORK_REV);
    }

    public static void RewardRewarded(string AD_NETWORK_REV)
    {
        FirebaseAnalytics.LogEvent("RewardedVideoAdRewarded", "AD_NETWORK_REV", AD_NETWORK_REV);
    }

    public static void RewardLeftApplication(string AD_NETWORK_REV)
    {
        FirebaseAnalytics.LogEvent("RewardedVideoAdLeftApplication", "AD_NETWORK_REV", AD_NETWORK_REV);
    }

    public static void EarnVirtualCurrency(int value, string currencyType)
    {
        FirebaseAnalytics.LogEvent(
FirebaseAnalytics.EventEarnVirtualCurrency,
new Parameter(FirebaseAnalytics.ParameterValue, value),
new Parameter(FirebaseAnalytics.ParameterVirtualCurrencyName, currencyType)
);
    }


    /// <summary>
    /// Logged with no parameters.
    /// </summary>
    public static void UserOptToWatchAd()
    {
        FirebaseAnalytics.LogEvent("UserOptToWatchAd");
    }

    /// <summary>
    /// Sends the level as an integer parameter named "Level".
    /// </summary>
    public static void UserClickedToStartRv(int Level)
    {
        FirebaseAnalytics.LogEvent("UserClickedToStartRv", "Level", Level);
    }
}
