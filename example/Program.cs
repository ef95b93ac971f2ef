using System;

/// <summary>
/// Starts the game's scene and plays it from typed commands, one a line, until the input ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameScene.Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Commands.Run(line);
        }
    }
}
