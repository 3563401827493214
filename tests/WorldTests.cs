/*
 * Drives the game through the GameTest helpers and checks the results. Start boots the game, Do
 * sends a named click, Frames advances frames, Touch simulates contact, and Play returns a ball
 * GameObject. Each test places or moves objects, steps frames, and then asserts on positions,
 * scales, active flags or component values.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
    /// <summary>
    /// Builds a box one unit high, centred at y 0.5 and tagged Obstacle, with a BoxCollider for
    /// collisions.
    /// </summary>
    static GameObject Block(float x, float z, float width)
    {
        var block = new GameObject("Obstacle") { tag = "Obstacle" };
        block.transform.position = new Vector3(x, 0.5f, z);
        block.transform.localScale = new Vector3(width, 1, 1);
        block.AddComponent<BoxCollider>();
        return block;
    }

    [Fact]
    public void TheRivalSteersToTheFreeSideSizedByTheTouchingRadar()
    {
        Start();
        Do("click OnGetClick");
        var rival = UnityEngine.Object.FindObjectOfType<OponentBall>();
        rival.transform.position = new Vector3(0, 0.5f, 8);
        // The block spans x from -2.4 to 0.2 and sits 2.5 ahead of the rival, which is at x 0. So
        // it meets the centre and left radars but leaves the right radar clear.
        Block(-1.1f, 10.5f, 2.6f);
        Frames(1);
        Assert.True(rival.RadarCenter.touching && rival.RadarLeft.touching && !rival.RadarRight.touching);
        // The expected push is read before StartGame. It is 10 over the left radar's distance,
        // which is positive, so the rival steers right, away from the blocked side.
        float push = 10 / rival.RadarLeft.ObstacleDistance;
        Do("click StartGame");
        Assert.Equal(push, rival.movement.x, 3);

        Do("click OpenSettings");
        rival.transform.position = new Vector3(0, 0.5f, 15);
        // This is the mirror case: the block spans x from -0.2 to 2.4, so the right radar touches
        // and the expected push is negative.
        Block(1.1f, 17.5f, 2.6f);
        Frames(1);
        push = -10 / rival.RadarRight.ObstacleDistance;
        Do("click CloseSettings");
        Assert.Equal(push, rival.movement.x, 3);

        rival.transform.position = new Vector3(4, 0.5f, 5);
        // At x 4 no block is within reach, so after two frames the movement should be straight
        // ahead at (0, 0, 3).
        Frames(2);
        Assert.Equal(new Vector3(0, 0, 3), rival.movement);
    }

    [Fact]
    public void MovingObstaclesSweepAndStopOnAHitAndFarPlatformsHideOrGo()
    {
        PlayerPrefs.SetInt("LastLevel", 3);
        Start();
        Transform level = GameObject.Find("Level").transform;
        Assert.True(level.GetChild(2).gameObject.activeSelf);
        Assert.False(level.GetChild(6).gameObject.activeSelf);

        Transform block = level.GetChild(2).Find("Obstacles").Find("Color").GetChild(3);
        var sweep = block.GetComponent<MovingLeftRight>();
        float min = float.MaxValue, max = float.MinValue;
        // Sampling 400 frames covers at least one full sweep, so both limits are reached.
        for (int i = 0; i < 400; i++)
        {
            Frames(1);
            min = Math.Min(min, block.position.x);
            max = Math.Max(max, block.position.x);
        }
        // The range allows up to 0.06 of overshoot past each limit.
        Assert.InRange(min, sweep.XMin - 0.06f, sweep.XMin);
        Assert.InRange(max, sweep.XMax, sweep.XMax + 0.06f);

        Do("click OnGetClick");
        Do("click StartGame");
        Touch(block.gameObject);
        float x = block.position.x;
        // After the touch, the block's x must stay unchanged for 30 frames.
        Frames(30);
        Assert.Equal(x, block.position.x);

        UnityEngine.Camera.main.transform.position = new Vector3(0, 10, 70);
        Frames(31);
        // After the camera moves to z 70, the platforms sit 15 units apart from 45 to 120. Child 3
        // is shown and child 4 is hidden.
        Assert.Equal(new[] { 45f, 60, 75, 90, 105, 120 }, level.Cast<Transform>().Select(p => p.position.z));
        Assert.True(level.GetChild(3).gameObject.activeSelf);
        Assert.False(level.GetChild(4).gameObject.activeSelf);
    }

    [Fact]
    public void TheBallInPlayGrowsOrFliesForAWhileAndItsSpeedCanBeSet()
    {
        GameObject ball = Play();
        Do("click MakeSelectedBallFly");
        Assert.Equal(1.8f, ball.transform.position.y);
        Frames(185);
        Assert.Equal(0.5f, ball.transform.position.y);
        Do("click MakeSelectedBallBigger");
        Assert.Equal(9.5f, ball.transform.localScale.x);
        // The scale of 9.5 still holds after 470 frames and is back to 1 within 20 more.
        Frames(470);
        Assert.Equal(9.5f, ball.transform.localScale.x);
        Frames(20);
        Assert.Equal(1f, ball.transform.localScale.x);

        GameManager.instance.SetBallSpeed(3);
        GameManager.instance.MultipleBallSpeed(2);
        // A speed of 3 multiplied by 2 gives 6.
        Assert.Equal(6f, ball.GetComponent<Ball>().speed);
    }

    [Fact]
    public void AnExplosionStartsAtTheBallGrowsAndIsGoneAfterASecond()
    {
        GameObject ball = Play();
        ball.transform.position = new Vector3(3, 0.5f, 10);
        var explosion = new GameObject("Explosion");
        var sphere = explosion.AddComponent<SphereCollider>();
        explosion.AddComponent<Explosion>();
        Frames(1);
        Assert.Equal(ball.transform.position, explosion.transform.position);
        float radius = sphere.radius;
        Frames(10);
        // Ten frames grow the radius by one unit.
        Assert.Equal(radius + 1, sphere.radius, 3);
        Frames(55);
        // Unity's overloaded == reports a destroyed object as null, so this checks the explosion
        // is gone.
        Assert.True(explosion == null);
    }

    [Fact]
    public void TheDemoSwitchAlternatesTransitionAndFadeOut()
    {
        Start();
        Do("click SwitchStyles");
        Assert.NotNull(GameObject.Find("Transition"));
        Do("click SwitchStyles");
        Assert.Null(GameObject.Find("Transition"));
    }

    [Fact]
    public void OneMultiplayerControllerKeptAcrossSceneLoads()
    {
        Start();
        MultiplayerController controller = MultiplayerController.instance;
        Assert.True(controller);
        GameManager.instance.LoadScene(1);
        Frames(2);
        // Loading scene 1 must keep the same controller instance, and it must still be alive.
        Assert.Same(controller, MultiplayerController.instance);
        Assert.True(controller);
    }
}
