using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class DailyGiftTests : GameTest
{
    static int[] Gifts => PlayerPrefs.GetString("GiftsArr").Split(',').Select(int.Parse).ToArray();

    static void Ago(string key, double days) =>
        PlayerPrefs.SetString(key, DateTime.Now.AddDays(-days).ToFileTime().ToString());

    [Fact]
    public void AGiftADayForAWeekThenANewWeek()
    {
        Start();
        int[] week = Gifts;
        Assert.Equal(7, week.Length);
        Assert.Equal(7, GameObject.Find("Content").transform.childCount);
        Do("click OnGetClick");
        Assert.Equal(week[0], GameManager.Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("TakenGifts"));
        Assert.Null(GameObject.Find("DailyGiftPanel"));
        Assert.True(GameManager.NextGiftTime > DateTime.Now.AddHours(23));
        Assert.Contains("Notification: \"Your GIFT is ready to open!\"", Log.ToString());

        // Not ready again the same day; the week's gifts stay as they were built.
        Start();
        Assert.Null(GameObject.Find("DailyGiftPanel"));
        Assert.Equal(week, Gifts);

        // A day later the next day's gift is ready, with the first day marked taken.
        Ago("StartWeekTime", 1.1);
        Ago("LastGiftTime", 1.1);
        Start();
        Assert.False(GameObject.Find("Content").transform.GetChild(0).Find("AvailableGift").gameObject.activeSelf);
        Do("click OnDayClick 1");
        Assert.Equal(week[0] + week[1], GameManager.Coins);
        Assert.Equal(2, PlayerPrefs.GetInt("TakenGifts"));

        // Seven gifts taken and the week over: a new week starts with its first gift.
        PlayerPrefs.SetInt("TakenGifts", 7);
        Ago("StartWeekTime", 7.5);
        Ago("LastGiftTime", 1);
        Start();
        int coins = GameManager.Coins;
        Do("click OnGetClick");
        Assert.Equal(coins + Gifts[0], GameManager.Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("TakenGifts"));
    }
}
