using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GoogleMobileAds;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh start of the game with nothing saved: the statics the game keeps are as a new
/// run has them, then the host loads the first scene and the garage runs its first frame.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly string prefs = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Console.SetOut(output);
        PlayerLoop.Objects.Clear();
        SetAdsManager("instance", null);
        SetAdsManager("isInitialized", false);
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
        LevelManager.timing = true;
        GameControl.Hit = 0;
        AdNetworks.Fill = true;
        Advertisement.NextResult = ShowResult.Finished;
        Program.Start();
    }

    public void Dispose()
    {
        File.Delete(prefs);
    }

    protected static void SetAdsManager(string field, object value)
    {
        typeof(AdsManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
    }

    /// <summary>
    /// What the game and its stand-ins have written since the start or the last Forget.
    /// </summary>
    protected string Said => output.ToString();

    protected void Forget()
    {
        output.GetStringBuilder().Clear();
    }

    protected int Count(string line)
    {
        return Said.Split('\n').Count(said => said.Trim() == line);
    }

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands)
            Commands.Run(command);
    }

    protected static GameObject Find(string name)
    {
        return Commands.Find(name);
    }

    protected static bool Shown(string name)
    {
        return Find(name).activeSelf;
    }

    protected static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    protected static int Coins => PlayerPrefs.GetInt("coins");
}
