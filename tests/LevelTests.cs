/*
 * Tests the level scene. Start-up logs each SDK call, falls back to an interstitial frequency of 5
 * and opens the scene named by the saved level. The built track is nine pieces placed 15 apart,
 * with labels and field materials that follow the saved level, medals and field. Touches steer the
 * ball inside its lane while the camera and the progress slider advance, and the speed buttons
 * switch the camera between 14 and 7.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void StartInitializesTheSdksAndOpensTheLastLevelsScene()
    {
        Start();
        string log = Log.ToString();
        // Each of these lines must appear in what the start printed.
        foreach (string line in new[] { "VelraBexSDK: initialized", "Tenjin: opt in", "Tenjin: connect", "Analytics: app_open" })
            Assert.Contains(line, log);
        // No remote_config.json is served in this test, so this value is the default.
        Assert.Equal(5, Firebase.RemoteConfig.FirebaseRemoteConfig.GetValue("interstitial_frequency").LongValue);
        Assert.Equal("1", SceneManager.GetActiveScene().name);

        PlayerPrefs.SetInt("LastLevel", 7);
        Start();
        Assert.Equal("7", SceneManager.GetActiveScene().name);
        PlayerPrefs.SetInt("LastLevel", 12);
        Start();
        // A saved level of 12 is expected to open scene 11.
        Assert.Equal("11", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelBuildsTheTrackAndShowsTheLevelAndTheField()
    {
        PlayerPrefs.SetInt("LastLevel", 3);
        PlayerPrefs.SetInt("Medals", 4);
        Start();

        // An empty piece, the start, 1 + 3 track pieces, the finish, two empty pieces, 15 apart.
        Transform[] pieces = GameObject.Find("Level").transform.Cast<Transform>().ToArray();
        // 1 + 1 + 4 + 1 + 2 = 9 pieces, and piece i sits at z 15·i, so the finish at index 6 is at
        // z 90.
        Assert.Equal(9, pieces.Length);
        Assert.Equal(Enumerable.Range(0, 9).Select(i => 15f * i), pieces.Select(p => p.position.z));
        Assert.Equal("StartPlatform(Clone)", pieces[1].name);
        Assert.StartsWith("Track", pieces[2].name);
        Assert.Equal("FinishPlatform(Clone)", pieces[6].name);

        Assert.Equal("Level 3", Find<Text>("LevelLbl").text);
        Assert.Equal("stage 3", Find<TextMesh>("Start Text").text);
        Assert.Equal("3", Find<Text>("CurrentLevel").text);
        // The next level shown is the saved level plus one, 3 + 1.
        Assert.Equal("4", Find<Text>("NextLevel").text);
        // The gift was not taken, so no coins are held yet.
        Assert.Equal("0", Find<Text>("Coins").text);
        Assert.Equal("4", Find<Text>("Medals").text);
        Assert.Equal("SoccerFieldStart", pieces[1].Find("Floor").GetComponent<MeshRenderer>().material.name);
        Assert.Equal("SoccerFieldMid", pieces[2].Find("Floor").GetComponent<MeshRenderer>().material.name);
        Assert.Equal("SoccerFieldFinish", pieces[6].Find("Floor").GetComponent<MeshRenderer>().material.name);
        Assert.Equal("SoccerFieldModel(Clone)", GameObject.Find("FieldObjectController").transform.GetChild(0).name);
        // A field named BaseballField gets the baseball model.
        GameManager.instance.SelectedField.name = "BaseballField";
        // Renaming the selected field comes first so that the copy picks the baseball model when
        // it sets itself up on the next frame.
        var baseball = Object.Instantiate(Find<FieldObjectController>("FieldObjectController"));
        Frames(1);
        // The copy brings along the soccer model child at index 0, so the model it adds is the
        // second child.
        Assert.Equal("BaseballFieldModel(Clone)", baseball.transform.GetChild(1).name);
        Assert.NotNull(GameObject.Find("TrophiesCounter"));
        Assert.NotNull(GameObject.Find("MedalsCounter"));
    }

    [Fact]
    public void PlaySpawnsTheBallWhichFollowsTheFingerInsideItsWindow()
    {
        Start();
        Do("click OnGetClick");
        Do("click StartGame");
        GameObject ball = GameManager.instance.CurrentBall;
        Assert.Equal("Soccerball(Clone)", ball.name);
        Transform camera = UnityEngine.Camera.main.transform;

        // Touch positions are screen pixels; dragging from 540 to 900 moves the ball right, to
        // between x 4 and 6.
        Do("touch 540 300");
        Frames(5);
        Do("touch 900 300");
        Frames(60);
        Assert.InRange(ball.transform.position.x, 4f, 6f);
        Assert.True(camera.position.z > 7);
        Assert.True(Find<Slider>("ProgressSlider").value > 0);

        // A drag that would take it past the edge stops at x 6.
        Do("release");
        Frames(1);
        // A drag of 240 pixels to the right, started from the edge position, would overshoot, so
        // the ball must stop just under x 6.
        Do("touch 300 300");
        Frames(2);
        Do("touch 540 300");
        Frames(30);
        Assert.InRange(ball.transform.position.x, 5.9f, 6f);
        Do("release");
        Frames(30);
        // Once released, the ball must stay no more than 2.5 units behind the camera, with 0.01
        // allowed for float error.
        Assert.True(ball.transform.position.z >= camera.position.z - 2.5f - 0.01f);

        float z = camera.position.z;
        Do("click OnFastForwardClick");
        Assert.Equal(14f, camera.GetComponent<Camera>().speed);
        // The camera should already have moved one frame's step at the new speed: 14 × 1/60 ≈
        // 0.233 units, checked to 3 decimals.
        Assert.Equal(z + 14f / 60, camera.position.z, 3);
        Do("click OnSlowForwardClick");
        Assert.Equal(7f, camera.GetComponent<Camera>().speed);
        // The slow button is hidden once it has been used.
        Assert.Null(GameObject.Find("OnSlowForwardClick"));
    }
}
