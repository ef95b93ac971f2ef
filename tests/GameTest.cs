using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game's scene anew and plays it with the player's commands.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        Console.SetOut(output);
        GameScene.Build();
    }

    // Runs the commands and returns what the game printed since the last call.
    protected string Run(params string[] commands)
    {
        foreach (string command in commands) Commands.Run(command);
        string printed = output.ToString().Replace("\r", "");
        output.GetStringBuilder().Clear();
        return printed;
    }

    protected static T Find<T>(string name) where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(c => c.name == name);
    }

    protected static void AssertAt(float x, float y, string name)
    {
        Vector2 position = Find<Transform>(name).position;
        Assert.True(Vector2.Distance(position, new Vector2(x, y)) <= 0.1f, $"{name} is at {position}");
    }

    // Opens the time travel menu with a click on the watch and travels to the typed name.
    protected string Travel(string name)
    {
        return Run("click -3 -3", "wait 0.5", "type " + name, "key Return", "wait 0.5");
    }
}
