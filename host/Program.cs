// The start: plays the Unity player's part. It loads the first scene, then reads one command a line
// from standard input until `quit` or the end of input (README lists the commands).
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        var quit = false;
        Application.quitting += () => quit = true;
        SceneManager.SceneLoaded += sceneName => Console.WriteLine("  scene loaded: " + sceneName);
        Start();
        string line;
        while (!quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.WriteLine("> " + line);
            Commands.Run(line);
        }
    }

    /// <summary>
    /// Loads the first scene, which opens the garage, and runs the garage's first frame.
    /// </summary>
    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadSceneAsync("MainMenu");
        Commands.Frames(3);
    }
}
