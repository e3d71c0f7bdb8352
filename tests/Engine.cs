using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>Gives each test a new engine state and its own folder for saved progress.</summary>
public static class Engine
{
    public static string Fresh()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
        Social.Reset();
        Relaunch();
        return dir;
    }

    /// <summary>A new engine state over the same saved progress, as when the game is opened again.</summary>
    public static void Relaunch()
    {
        PlayerPrefs.Reload();
        UnityEngine.Random.InitState(7);
        Loop.Reset();
        SceneManager.Reset();
        SerializeSaveLoad.Instance = null;
    }
}
