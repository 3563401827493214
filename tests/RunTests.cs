/*
 * Plays runs on generated levels. A trophy sphere pays one coin only once, and about one sphere in
 * ten is a trophy. An obstacle ends the run and brings up the lose panel, whose video resumes the
 * run once under a two-second shield. The finish shows the win panel, where Next or Double Coins
 * loads the next level.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : GameTest
{
    /// <summary>
    /// A trophy differs from a plain sphere only by its mesh name.
    /// </summary>
    static bool IsTrophy(GameObject sphere) => sphere.GetComponent<MeshFilter>().sharedMesh.name == "Trophy";

    [Fact]
    public void TouchingATrophyPaysOneCoinOnce()
    {
        // Level 9's track must hold both a trophy and a plain sphere, or First below throws.
        PlayerPrefs.SetInt("LastLevel", 9);
        Play();
        int coins = GameManager.Coins;
        GameObject trophy = InLevel("gameplayObject").First(IsTrophy);
        Touch(trophy);
        Touch(InLevel("gameplayObject").First(s => !IsTrophy(s)));
        // The second touch of the same trophy, after a plain sphere in between, must pay nothing
        // more.
        Touch(trophy);
        Assert.Equal(coins + 1, GameManager.Coins);
        Assert.Equal(1, GameManager.CoinsThisLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("TrophiesCollectedCounter"));
        Assert.Contains("Sound: plays CollectMedal", Log.ToString());
    }

    [Fact]
    public void OneSphereInTenBecomesATrophy()
    {
        Start();
        var sphere = Object.FindObjectOfType<LevelGenerator>().prefabs.listOfPlatforms[0].GetComponentInChildren<gameplayObject>();
        // Ten thousand copies, each allowed a frame to choose its look.
        var copies = Enumerable.Range(0, 10000).Select(i => Object.Instantiate(sphere).gameObject).ToList();
        Frames(1);
        // The expected count is 10000 × 0.1 = 1000, with a standard deviation of √(10000·0.1·0.9)
        // = 30, so the range allows ±2 deviations.
        Assert.InRange(copies.Count(IsTrophy), 940, 1060);
    }

    [Fact]
    public void HittingAnObstacleOpensTheLosePanelAndRestartReloadsTheLevel()
    {
        GameObject ball = Play();
        Touch(InLevel("Obstacle").First());
        Assert.False(GameManager.gameIsRunning);
        // The ball must be stopped dead, not just flagged as lost.
        Assert.Equal(Vector3.zero, ball.GetComponent<Rigidbody>().velocity);
        Assert.Contains("Analytics: level_end level_name=1 success=lose", Log.ToString());
        Assert.NotNull(GameObject.Find("StartRV"));
        Frames(60);
        // One second after the loss, the restart button is not yet shown; after 100 frames, about
        // 1.67 s, it can be clicked.
        Assert.Null(GameObject.Find("Restart"));
        Frames(40);
        GameManager before = GameManager.instance;
        Do("click Restart");
        Frames(1);
        // A new manager proves that the level really reloaded.
        Assert.NotSame(before, GameManager.instance);
        Assert.Equal("Level 1", Find<Text>("LevelLbl").text);
    }

    [Fact]
    public void TheVideoOnTheLosePanelResumesTheRunWithAShieldOnce()
    {
        Play();
        Touch(InLevel("Obstacle").First());
        // 130 frames is past the delay before Restart appears.
        Frames(130);
        Do("click Restart");
        Frames(1);
        // The level reloaded: only the new manager hears the shared video, so each event comes once.
        Do("click OnGetClick");
        Do("click StartGame");
        Touch(InLevel("Obstacle").First());
        Do("click StartRV");
        Assert.Single(Regex.Matches(Log.ToString(), "RewardedVideoAdOpened"));
        Assert.True(GameManager.gameIsRunning);
        Assert.True(GameManager.instance.IsProtectedTime);
        // The SecondChance key counts the video used, so the lose panel offers no second one.
        Assert.Equal(1, PlayerPrefs.GetInt("SecondChance"));
        Assert.NotNull(GameObject.Find("ShieldTimer"));
        // The shield makes the ball's collider a trigger, so obstacles no longer stop it.
        Assert.True(GameManager.instance.CurrentBall.GetComponent<Collider>().isTrigger);
        Touch(InLevel("Obstacle")[1]);
        Assert.True(GameManager.gameIsRunning);
        // At 1/60 s per frame, 120 frames is two seconds, by which time the shield must be gone.
        Frames(120);
        Assert.False(GameManager.instance.IsProtectedTime);
        Assert.Null(GameObject.Find("ShieldTimer"));
        // After the shield, an obstacle ends the run again, with no second video.
        Touch(InLevel("Obstacle")[2]);
        Assert.False(GameManager.gameIsRunning);
        Assert.Contains("game_over_after_rewarded", Log.ToString());
    }

    [Fact]
    public void TheFinishShowsTheWinPanelAndNextOrDoubleCoinsLoadTheNextLevel()
    {
        Play();
        Touch(InLevel("Finish").Single());
        Assert.NotNull(GameObject.Find("WinPanel"));
        // Winning level 1 saves level 2 and raises both the overall and the Soccerball level
        // counters.
        Assert.Equal(2, PlayerPrefs.GetInt("LastLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelUpCounter"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelUpSoccerballCounter"));
        Assert.Contains("Analytics: level_end level_name=1 success=win", Log.ToString());
        Assert.Contains("Analytics: level_up level=1 score=0", Log.ToString());
        Do("click LoadNextScene");
        Frames(1);
        Assert.Equal("Level 2", Find<Text>("LevelLbl").text);

        Do("click StartGame");
        Touch(InLevel("gameplayObject").First(IsTrophy));
        Touch(InLevel("Finish").Single());
        Assert.Equal("1", Find<Text>("CoinsThisLevel").text);
        int coins = GameManager.Coins;
        Do("click DoubleCoinsClicked");
        // One trophy was taken this level, so doubling adds that 1 again.
        Assert.Equal(coins + 1, GameManager.Coins);
        Frames(1);
        Assert.Equal("Level 3", Find<Text>("LevelLbl").text);
    }
}
