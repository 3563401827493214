/*
 * Tests the challenges. After the daily gift, no challenge is complete. Setting the Soccerball
 * counter to the first challenge's target completes each challenge whose target is no higher, as
 * both the menu and the controller count it. Claiming the first challenge pays its medals, clears
 * the counter and replaces its row. The second test checks that a ball bought at the last index is
 * listed among the bought ones.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChallengesTests : GameTest
{
    [Fact]
    public void ACompleteChallengePaysMedalsTakesItsLevelsAndIsReplaced()
    {
        Start();
        // Takes the daily gift so that its panel no longer covers the menu.
        Do("click OnGetClick");
        Assert.Equal(0, GameManager.instance.GetChallengeCompletedAmount());
        Assert.NotNull(GameObject.Find("StartGame"));
        Assert.Null(GameObject.Find("CompletedChallengesLbl"));
        int levels = PlayerPrefs.GetInt("Challenge0Levels"), prize = PlayerPrefs.GetInt("Challenge0Prize");
        Assert.Equal("Soccerball", PlayerPrefs.GetString("Challenge0BallName"));

        // Reaching the levels completes it, in the menu's count as in the controller's.
        PlayerPrefs.SetInt("LevelUpSoccerballCounter", levels);
        // Counts the four targets that are at most the counter; for example, targets 5, 8, 3 and
        // 10 with a counter of 5 give 2.
        int complete = Enumerable.Range(0, 4).Count(i => PlayerPrefs.GetInt("Challenge" + i + "Levels") <= levels);
        // Starts again so that the menu reads the raised counter.
        Start();
        Assert.Equal(complete, GameManager.instance.GetChallengeCompletedAmount());
        Assert.Equal("" + complete, Find<Text>("CompletedChallengesText").text);
        Assert.Equal(complete, Find<PreGameMenu>("PreGameMenu").GetChallengeCompletedAmount());

        Do("click OpenChallenges");
        // The first child is not a challenge row and is skipped, leaving the four rows.
        var rows = GameObject.Find("ChallengesUI").transform.Cast<Transform>().Skip(1).ToArray();
        Assert.Equal(4, rows.Length);
        Assert.Equal("Play " + levels + " levels with Soccerball", rows[0].Find("Description").GetComponent<Text>().text);
        Assert.True(rows[0].Find("GetPrizeButton").gameObject.activeSelf);
        int medals = GameManager.Medals;
        Do("click GetPrizeButton");
        Assert.Equal(medals + prize, GameManager.Medals);
        Assert.Equal(0, PlayerPrefs.GetInt("LevelUpSoccerballCounter"));
        Assert.Equal("" + prize, Find<Text>("PrizeAmount").text);
        Assert.Contains("Analytics: unlock_achievement achievement_id=LevelUpSoccerballCounter" + levels, Log.ToString());
        // One non-row child plus four rows again, so the claimed row was replaced, and the new
        // challenge 0 row starts at 0 of its own target.
        Assert.Equal(5, GameObject.Find("ChallengesUI").transform.childCount);
        Assert.Equal("0 / " + PlayerPrefs.GetInt("Challenge0Levels"),
            GameObject.Find("ChallengesUI").transform.GetChild(1).Find("Progress").GetComponent<Text>().text);
    }

    [Fact]
    public void ChallengesNameEveryBoughtBallTheLastOneToo()
    {
        Start();
        GameManager.instance.SetProductBought(4, "Balls");
        // Index 0 is already bought from the start, so buying index 4, the last of the five,
        // should give exactly 0 and 4.
        Assert.Equal(new[] { 0, 4 }, GameManager.instance.GetArrayOfBoughtProductsIndexes("Balls"));
    }
}
