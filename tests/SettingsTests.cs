/*
 * Tests the settings and back-key panels. Opening settings pauses a run, the sound and vibration
 * toggles flip their icons and persist across a start, and closing resumes only a run that was
 * paused. Two back presses within three seconds open the quit panel, and its No resumes play.
 * Resetting clears all that was saved. Each sound effect plays only while sound is on, from one
 * SoundManager that survives a reload.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : GameTest
{
    /// <summary>
    /// Compares toggle states by the name of the sprite they show.
    /// </summary>
    static string Icon(string name) => Find<Image>(name).sprite.name;

    [Fact]
    public void SettingsPauseTheRunAndKeepTheToggles()
    {
        Play();
        Do("click OpenSettings");
        Assert.False(GameManager.gameIsRunning);
        Assert.Equal("SoundOn", Icon("Sound"));
        Do("click Sound");
        Assert.False(GameManager.Sound);
        Assert.Equal("SoundOff", Icon("Sound"));
        // Trim drops the newline that Console.WriteLine appends.
        Assert.EndsWith("Sound: stops", Log.ToString().Trim());
        Do("click Sound");
        Assert.EndsWith("Sound: plays Music (loop)", Log.ToString().Trim());
        Do("click Vibration");
        Assert.Equal("VibrationOff", Icon("Vibration"));
        Do("click RateGame");
        // Rating opens the game's store page through the device.
        Assert.Contains("Device: open https://play.google.com/store/apps/details?id=com.elvilin.colorbump", Log.ToString());
        Do("click CloseSettings");
        Assert.True(GameManager.gameIsRunning);

        // Kept for the next start; closing settings from the menu starts no run.
        Start();
        Do("click OnGetClick");
        Do("click OpenSettings");
        Assert.Equal("VibrationOff", Icon("Vibration"));
        Assert.Equal("SoundOn", Icon("Sound"));
        Do("click CloseSettings");
        // Settings were opened from the menu, so closing them must not start a run.
        Assert.False(GameManager.gameIsRunning);
    }

    [Fact]
    public void BackTwiceOpensTheExitPanelAndNoResumes()
    {
        Play();
        Do("back");
        Assert.Null(GameObject.Find("QuitPanel"));
        Do("back");
        Assert.NotNull(GameObject.Find("QuitPanel"));
        Assert.False(GameManager.gameIsRunning);
        Do("click OnNoClick");
        Assert.Null(GameObject.Find("QuitPanel"));
        Assert.True(GameManager.gameIsRunning);

        // A second press after the 3 s window does not count.
        Frames(200);
        Do("back");
        Frames(190);
        Do("back");
        Assert.Null(GameObject.Find("QuitPanel"));
    }

    [Fact]
    public void GeneralFunctionShowsTheCoinsAndQuitsOnTwoBackReleases()
    {
        PlayerPrefs.SetInt("Coins", 25);
        // Runs no frames yet, so scene 0's own GeneralFunction can still be read.
        Scenes.Start(1);
        Assert.Equal("25", GameObject.Find("GeneralFunction").transform.Find("CoinsLbl").GetComponent<Text>().text);

        // Scene 0 loads the level at once, so the quit is played with a GeneralFunction of its own.
        Frames(3);
        var general = new GameObject("GeneralFunction");
        // Inactive while being built, so coinsLbl is set before the component wakes up.
        general.SetActive(false);
        general.AddComponent<GeneralFunction>().coinsLbl = general.AddComponent<Text>();
        general.SetActive(true);
        Frames(200);
        Do("back");
        Frames(190);
        Do("back");
        // The 190-frame gap restarts the count, so only the third press, which is within the
        // window, quits.
        Assert.False(Host.QuitCalled);
        Do("back");
        Assert.True(Host.QuitCalled);
    }

    [Fact]
    public void ResetProgressClearsEverythingSaved()
    {
        Play();
        // Taking the gift in Play gives coins, so the reset has something to clear.
        Assert.True(GameManager.Coins > 0);
        Do("click OpenSettings");
        Do("click resetProgress");
        Assert.Equal(0, GameManager.Coins);
        Assert.False(PlayerPrefs.HasKey("GiftsArr"));
        Assert.False(PlayerPrefs.HasKey("Challenge0BallName"));
    }

    [Fact]
    public void EveryEffectPlaysOnlyWhileSoundIsOnFromOneSoundManager()
    {
        Start();
        SoundManager sound = SoundManager.instance;
        Action[] effects =
        {
            sound.PlayPop1, sound.PlayPop2, sound.PlayPlayerLose, sound.PlayPlayerWin, sound.PlayNewProduct,
            sound.PlaybtnSfx, sound.PlayCollectMedalSfx, sound.PlayBgm
        };
        GameManager.Sound = false;
        // Clears what start-up printed, such as the music, so that only these calls count.
        Log.GetStringBuilder().Clear();
        foreach (Action play in effects) play();
        Assert.DoesNotContain("Sound: plays", Log.ToString());
        GameManager.Sound = true;
        foreach (Action play in effects) play();
        // Eight effects, each printing exactly one line.
        Assert.Equal(8, Regex.Matches(Log.ToString(), "Sound: plays").Count);

        GameManager.instance.LoadScene(1);
        Frames(2);
        Assert.Same(sound, SoundManager.instance);
        // Unity objects convert to false once destroyed, so this checks that the survivor was not
        // destroyed by the reload.
        Assert.True(sound);
    }
}
