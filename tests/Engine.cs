using System;
using System.Collections;
using System.Reflection;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Gives each test a new engine state and its own folder for saved progress.</summary>
public static class Engine
{
    public static string Fresh()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
        Social.Reset();
        // A new process starts with no loop sounds kept from the last one.
        ((IList)typeof(Bralarel_AudioManager).GetField("listOfAudioFilesBeingKept", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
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
