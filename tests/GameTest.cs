using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the host on a fresh PlayerPrefs file and plays through its commands.</summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Each test gets its own prefs file, so saved values never carry over between tests.
    /// </summary>
    protected readonly string prefsFile = Path.GetTempFileName();
    protected readonly List<string> log = new List<string>();

    protected GameTest()
    {
        // This must be set before Host.Start so that the game reads and writes this file.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        // The handler is attached before start so that log lines from boot are captured as well.
        Debug.logged += log.Add;
        Host.Start();
    }

    /// <summary>No script may have thrown on the way.</summary>
    public void Dispose()
    {
        // Unhooking and deleting come before the assertion, so both happen even when the assertion
        // fails.
        Debug.logged -= log.Add;
        File.Delete(prefsFile);
        Assert.DoesNotContain(log, line => line.Contains("Exception: "));
    }

    protected void Run(params string[] commands)
    {
        // The command text becomes the failure message and names the step that failed.
        foreach (string command in commands) Assert.True(Host.Run(command), command);
    }

    /// <summary>Quits (PlayerPrefs saved) and starts the game again.</summary>
    protected void Restart()
    {
        Host.Quit();
        Host.Start();
    }

    protected string Scene { get { return SceneManager.GetActiveScene().name; } }

    protected GameObject Obj(string path) { return Host.Object(path, false); }

    protected T Get<T>(string path) { return Obj(path).GetComponent<T>(); }

    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }

    /// <summary>Opens a level from the menu as a level button does, with money to spend.</summary>
    protected void Level(string scene, int money = 0)
    {
        // Money is set before the load, so the level starts with this amount.
        PlayerPrefs.SetInt("Money", money);
        Run("call GameController GameController.LoadFirstLevel " + scene, "wait 1.5");
        Assert.Equal(scene, Scene);
    }
}
