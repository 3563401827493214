using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets its own data folder and a fresh engine, and starts at scene 0 as the host does.
/// What the game prints is kept in Log.
/// </summary>
public abstract class GameTest
{
    protected readonly string DataDir = Directory.CreateTempSubdirectory("game-test").FullName;
    protected readonly StringWriter Log = new StringWriter();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
        Console.SetOut(Log);
    }

    /// <summary>Starts the game and runs a few frames: scene 0, then the level's menu.</summary>
    protected static void Start()
    {
        Scenes.Start(1);
        Frames(3);
    }

    /// <summary>Starts the game, takes the daily gift and starts the run; returns the ball in play.</summary>
    protected static GameObject Play()
    {
        Start();
        Do("click OnGetClick");
        Do("click StartGame");
        return GameManager.instance.CurrentBall;
    }

    /// <summary>
    /// Puts the ball in play on the object (at the ball's height) and the camera 8 units behind it,
    /// then runs half a second, so that the track there shows itself.
    /// </summary>
    protected static void Touch(GameObject target)
    {
        Vector3 at = target.transform.position;
        UnityEngine.Camera.main.transform.position = new Vector3(0, 10, at.z - 8);
        GameManager.instance.CurrentBall.transform.position = new Vector3(at.x, 0.5f, at.z);
        Frames(31);
    }

    /// <summary>Every object of the generated level with this name, hidden ones too.</summary>
    protected static List<GameObject> InLevel(string name)
    {
        var found = new List<GameObject>();
        void Walk(Transform t)
        {
            if (t.name == name) found.Add(t.gameObject);
            foreach (Transform child in t) Walk(child);
        }
        Walk(GameObject.Find("Level").transform);
        return found;
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.Frame();
    }

    protected static void Do(string command) => Commands.Run(command, TextWriter.Null);

    protected static string Screen()
    {
        var screen = new StringWriter();
        Commands.Run("show", screen);
        return screen.ToString();
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>Serves this remote config from the data folder.</summary>
    protected void Serve(string json) => File.WriteAllText(Path.Combine(DataDir, "remote_config.json"), json);

    /// <summary>The open shop's tile at this index.</summary>
    protected static Transform Item(int index) => GameObject.Find("ProductsContainer").transform.GetChild(index);
}
