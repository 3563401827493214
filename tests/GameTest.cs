using System;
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
}
