/*
 * Turns each typed line into one simulated input and then steps the engine. The first word picks
 * the command and the other words are parsed as invariant-culture numbers. The handlers set fields
 * of Input and then call Frames, so the game's Update code reads them. Click and drag reuse Run
 * for press and release, so their frames come in the order press, moves, release. MoveMouse maps
 * world coordinates through the main camera, Look prints what is on screen, and any unknown word
 * or wrong argument count falls to the usage line.
 */
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;

/// <summary>
/// The player's commands: they drive the stand-in's mouse, keys and frames. Coordinates are world
/// units, as look prints them.
/// </summary>
public static class Commands
{
    const string Usage = "commands: press X Y | move X Y | release | click X Y | drag X1 Y1 X2 Y2 | key NAME | type TEXT | wait SECONDS | look";

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // The text after the command word, with its inner spaces kept, so "type hello world" types
        // "hello world".
        string rest = line.Trim().Substring(words[0].Length).TrimStart();
        // A word that is not a number becomes NaN rather than being dropped, so the count still
        // matches and Numbers rejects it: "press 1 x" gives [1, NaN] and prints the usage.
        float[] v = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
        bool Numbers(int count) => v.Length == count && !v.Any(float.IsNaN);

        switch (words[0])
        {
            case "press" when Numbers(2):
                MoveMouse(v[0], v[1]);
                Input.mouseHeld = true;
                // This frame has the button held and the one before did not, so GetMouseButtonDown
                // reads true during it.
                Frames(1);
                break;
            case "move" when Numbers(2):
                MoveMouse(v[0], v[1]);
                Frames(1);
                break;
            case "release" when Numbers(0):
                Input.mouseHeld = false;
                Frames(1);
                break;
            case "click" when Numbers(2):
                Run($"press {words[1]} {words[2]}");
                Run("release");
                break;
            case "drag" when Numbers(4):
                Run($"press {words[1]} {words[2]}");
                for (int i = 1; i <= 15; i++)
                {
                    // Fifteen steps of one frame each, the last landing exactly on the end point:
                    // "drag 0 0 3 0" moves x by 0.2 a frame.
                    MoveMouse(v[0] + (v[2] - v[0]) * i / 15, v[1] + (v[3] - v[1]) * i / 15);
                    Frames(1);
                }
                Run("release");
                break;
            // Enum.TryParse is case-sensitive and also accepts numeric text.
            case "key" when Enum.TryParse(rest, out KeyCode key):
                Input.keysDown.Add(key);
                Frames(1);
                break;
            case "type" when rest != "":
                Input.inputString = rest;
                Frames(1);
                break;
            case "wait" when Numbers(1):
                // Converts seconds to whole frames: "wait 0.5" runs 30 frames, while anything
                // under half a frame, or negative, runs none.
                Frames((int)Math.Round(v[0] / Engine.FrameSeconds));
                break;
            case "look" when Numbers(0):
                Look();
                break;
            default:
                Console.WriteLine(Usage);
                break;
        }
    }

    static void MoveMouse(float x, float y)
    {
        Camera camera = Camera.main;
        // With no enabled camera the mouse stays where it was.
        if (camera) Input.mousePosition = camera.WorldToScreenPoint(new Vector3(x, y));
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.RunFrame();
    }

    // One line per active object in the camera's view that shows a sprite or a text.
    static void Look()
    {
        Camera camera = Camera.main;
        foreach (Component shown in UnityEngine.Object.FindObjectsOfType<Component>())
        {
            Vector3 onScreen = camera ? camera.WorldToScreenPoint(shown.transform.position) : Vector3.zero;
            if (onScreen.x < 0 || onScreen.y < 0 || onScreen.x > camera.pixelWidth || onScreen.y > camera.pixelHeight) continue;
            string what = shown switch
            {
                SpriteRenderer renderer when renderer.sprite => $"sprite {renderer.sprite.name}, order {renderer.sortingOrder}",
                TextMeshProUGUI text => $"text \"{text.text}\"",
                TMP_InputField field => $"field \"{field.text}\"",
                _ => null
            };
            // Prints the position as 2D and the scale as the x of lossyScale, to two decimals.
            if (what != null) Console.WriteLine($"{shown.name} at {(Vector2)shown.transform.position} scale {shown.transform.lossyScale.x:0.00}: {what}");
        }
        // Reads "no" when no GameManager exists.
        Console.WriteLine("paused: " + (GameManager.Instance && GameManager.Instance.GamePaused() ? "yes" : "no"));
    }
}
