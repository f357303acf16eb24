using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the engine's part of the start: makes the boot scene's root object with the game's start
/// component, runs frames until the first scene (CoverPage) has loaded, and exits. The game's log
/// (Debug.Log) goes to standard output.
/// </summary>
public static class Program
{
    private const int MaxFrames = 900;

    public static int Main()
    {
        GameObject root = new GameObject("GameBoot");
        root.AddComponent<GameBoot>();

        bool started = EngineLoop.RunUntil(() => SceneManager.GetActiveScene().name == "CoverPage", MaxFrames);
        if (!started)
        {
            Console.WriteLine("The first scene did not load within " + MaxFrames + " frames.");
            return 1;
        }
        Console.WriteLine("The game has started: scene CoverPage loaded after " + Time.frameCount + " frames.");
        return 0;
    }
}
