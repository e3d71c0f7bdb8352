using UnityEngine;
using System;

/// <summary>
/// a class to manage the saving and Loading of player prefs.
/// </summary>
public class BralarelSaveLoad {

    public static void LoadStats() 
    {
        // A missing UniqueID marks a fresh install. The id is saved before ResetStats because
        // ResetStats reads it back and rewrites it after wiping.
        if (!PlayerPrefs.HasKey("UniqueID"))
        {
            int unique = UnityEngine.Random.Range(0, 40000);
            SaveInt("UniqueID", unique);
            ResetStats();
        }
        PersistProg.UniqueID = LoadInt("UniqueID").ToString();
    }

    /// <summary>
    /// reset all values to their defautl values.
    /// </summary>
    public static void ResetStats()
    {
        // DeleteAll removes every key, UniqueID included, so the id is read first and saved again
        // to survive a reset.
        int unique = LoadInt("UniqueID");
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        SaveInt("UniqueID", unique);
        SaveBool("First", true);
        SaveBool("SweetTutorial", true);
        SaveBool("SpicyTutorial", true);
        SaveBool("CraveTutorial", true);
        SaveInt("topScore", 0);
        SaveInt("totalRoundsPlayed", 0);
        SaveInt("averageRunTime", 0);
        SaveInt("longestRun", 0);
        SaveInt("shortestRun", 99999);
        SaveInt("monster", 0);
        SaveInt("battery", 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// save an int
    /// </summary>
    /// <param name="ID"></param>
    /// <param name="value"></param>
    public static void SaveInt(string ID, int value)
    {
        PlayerPrefs.SetInt(ID, value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// save a bool
    /// </summary>
    /// <param name="ID"></param>
    /// <param name="value"></param>
    public static void SaveBool(string ID, bool value)
    {
        // PlayerPrefs has no bool type, so bools are stored as 1 or 0.
        PlayerPrefs.SetInt(ID, Convert.ToInt32(value));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// load an int from the player prefs.
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    static int LoadInt(string ID)
    {
        // A missing key reads as 0.
        return PlayerPrefs.GetInt(ID, 0);
    }

    /// <summary>
    /// load a bool from player prefs.
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
	public static bool LoadBool(string ID)
    {
        // A missing key reads as false.
        if (PlayerPrefs.HasKey(ID))
        {
            return Convert.ToBoolean(PlayerPrefs.GetInt(ID, 0));
        }
        return false;
    }
}
