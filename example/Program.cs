/*
 * Drives the game from standard input: Scenes.Start sets up the engine at scene 0 with the tick
 * count as its seed, and each line read goes to Commands.Run. Reading stops when input ends, when
 * a line trimmed to "quit" arrives, or when Host reports that the game has quit. Commands acts on
 * the game only through Host's frame, touch, release and key calls, and by invoking the onClick of
 * buttons it finds by name under the object named Canvas.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

// The game's start: builds scene 0, then plays the player's typed commands until quit.
Scenes.Start(Environment.TickCount);
string line;
// Host.QuitCalled is tested before ReadLine, so once the game quits no further input line is
// consumed.
while (!Host.QuitCalled && (line = Console.ReadLine()) != null && line.Trim() != "quit")
    Commands.Run(line, Console.Out);

/// <summary>The player's commands: frames N, click NAME [I], touch X Y, release, back, show.</summary>
public static class Commands
{
    public static void Run(string line, TextWriter output)
    {
        // RemoveEmptyEntries lets words be separated by several spaces; a blank or all-space line
        // gives no words and does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "frames":
                // The count must parse as an integer. Zero or a negative count runs no frame, and
                // the loop stops early if a frame makes the game quit.
                for (int i = int.Parse(words[1]); i > 0 && !Host.QuitCalled; i--) Host.Frame();
                break;
            case "click":
                // Without an index the first matching active button is pressed, so "click
                // StartGame" means index 0.
                Click(words[1], words.Length > 2 ? int.Parse(words[2]) : 0, output);
                break;
            case "touch":
                // InvariantCulture makes "1.5" parse as one and a half whatever the machine's
                // locale.
                Host.Touch(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "release":
                Host.Release();
                break;
            case "back":
                // Down for one frame, up on the next.
                Host.PressKey(KeyCode.Escape);
                Host.Frame();
                Host.Frame();
                break;
            case "show":
                Show(output);
                break;
            default:
                output.WriteLine("commands: frames N, click NAME [I], touch X Y, release, back, show, quit");
                break;
        }
    }

    /// <summary>Presses the I-th active button named NAME (with or without "(Clone)"), then runs a frame.</summary>
    static void Click(string name, int index, TextWriter output)
    {
        var found = new List<Button>();
        var canvas = GameObject.Find("Canvas");
        if (canvas != null) Collect(canvas.transform, name, found);
        // Matches are counted in a depth-first walk from the canvas, so index 1 is the second
        // active button of that name met in that walk.
        if (index >= found.Count)
        {
            output.WriteLine("no active button " + name + " " + index);
            return;
        }
        found[index].onClick.Invoke();
        // One frame runs after the handler so the click's effects are processed before the next
        // command.
        Host.Frame();
    }

    static void Collect(Transform t, string name, List<Button> found)
    {
        // An inactive object ends the walk there, so buttons under a hidden panel are not found
        // even when they are active themselves.
        if (!t.gameObject.activeSelf) return;
        var button = t.GetComponent<Button>();
        if (button != null && (t.name == name || t.name == name + "(Clone)")) found.Add(button);
        foreach (Transform child in t) Collect(child, name, found);
    }

    /// <summary>Each active object under the canvas with its text, slider value or sprite; then the camera, the ball, coins and medals.</summary>
    static void Show(TextWriter output)
    {
        var canvas = GameObject.Find("Canvas");
        if (canvas != null)
            foreach (Transform child in canvas.transform) Print(child, 0, output);
        var mainCamera = UnityEngine.Camera.main;
        var gm = GameManager.instance;
        output.WriteLine("camera " + (mainCamera != null ? mainCamera.transform.position.ToString() : "-") +
                         "  ball " + (gm != null && gm.CurrentBall != null ? gm.CurrentBall.transform.position.ToString() : "-") +
                         "  coins " + GameManager.Coins + "  medals " + GameManager.Medals);
    }

    static void Print(Transform t, int depth, TextWriter output)
    {
        if (!t.gameObject.activeSelf) return;
        // Each level adds two spaces: a grandchild of the canvas is at depth 1 and prints as two
        // spaces and then its name.
        string shown = new string(' ', depth * 2) + t.name;
        var text = t.GetComponent<Text>();
        var slider = t.GetComponent<Slider>();
        var image = t.GetComponent<Image>();
        if (text != null) shown += " \"" + text.text + "\"";
        // Slider values get two decimals in invariant form, so 0.5 prints as [0.50].
        if (slider != null) shown += " [" + slider.value.ToString("0.00", CultureInfo.InvariantCulture) + "]";
        if (image != null && image.sprite != null) shown += " <" + image.sprite.name + ">";
        output.WriteLine(shown);
        foreach (Transform child in t) Print(child, depth + 1, output);
    }
}
