/*
 * Holds the player's persistent progress in static fields so every scene reads the same values,
 * and keeps them in step with the save file through SerializeSaveLoad. Start initialises Google
 * Play Games, loads the save (writing a fresh reset one first if none exists), copies it into the
 * statics and grows the character-unlock array when more skins exist than were saved. Other code
 * changes the statics and calls SaveData to write them back.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;

public class PersistProg : MonoBehaviour
{    
    //Core
    public static PersistProg Instance;
    public static string UniqueID;    
    
    public bool debugBuild;
    //Game Stats
    public static int TopScore;
    public static int CoinCount;

    //Power Up Consumables
    public static int ZapCount;
    public static int SmashCount;

    //Cravings
    public static int CraveCount;
    public static int HeartCount;
    
    //Additional Punch Cards
    public static bool[] CharacterUnlocks;
    public static bool AYCE_Unlocked;

    void Start()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
        .Build();

        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();

        DontDestroyOnLoad(gameObject);

        Instance = this;


        // A null result means no save file yet; ResetData writes one with defaults, so the second
        // load returns data.
        PlayerData data = SerializeSaveLoad.Instance.LoadData();

        if (data == null)
        {
            Debug.Log("in reset");
            ResetData();
            data = SerializeSaveLoad.Instance.LoadData();
        }

        ZapCount = data.ZapCount;
        SmashCount = data.SmashCount;
        CraveCount = data.CraveCount;
        HeartCount = data.HeartCount;       
        CoinCount = data.CoinCount;
        TopScore = data.HighScore;
        AYCE_Unlocked = data.AYCE;      
        CharacterUnlocks = data.CharacterUnlocks;

        //Addon Array Size For Upgrade                
        if (CharacterUnlocks.Length < SkinChanger.Instance.getSkinCount)
        {
            Debug.Log("New size of array");

            // Older saves hold a shorter array; with 4 saved entries and 6 skins, the 4 flags are
            // kept, 2 locked ones are added and the result is saved at once.
            bool[] newArray = new bool[SkinChanger.Instance.getSkinCount];
                      

            for(int i = 0; i < CharacterUnlocks.Length; ++i)
            {
                Debug.Log("updating array");
                newArray[i] = CharacterUnlocks[i];

                Debug.Log("Set to " + CharacterUnlocks[i].ToString());
            }     
            
            for(int i = CharacterUnlocks.Length; i < SkinChanger.Instance.getSkinCount; ++i)
            {
                Debug.Log("setting new entries");
                newArray[i] = false;
            }

            CharacterUnlocks = newArray;



            Debug.Log("Outputting new  array");
            foreach (bool thisData in CharacterUnlocks)
            {
                Debug.Log(thisData);
            }
            SerializeSaveLoad.Instance.SaveData();


        }       
                  

        // Runs after loading, so a debug build starts every launch with wiped, saved progress.
        if(debugBuild)
        {
            ResetData();
        }

        
    }


    /// <summary>
    /// Saves only when the current round's score beats the stored top score.
    /// </summary>
    public void CheckHighScore()
    {
        int tempScore = ScoreBoard.Instance.Score;

        if (TopScore < tempScore)
        {
            TopScore = tempScore;
            SerializeSaveLoad.Instance.SaveData();
        }
    }

    public void ResetData()
    {
        //Tedious yeah
        CoinCount = 0;
        TopScore = 0;
        ZapCount = 0;
        SmashCount = 0;
        CraveCount = 0;
        HeartCount = 0;
        AYCE_Unlocked = false;
        CharacterUnlocks = new bool[SkinChanger.Instance.getSkinCount];
        // Only the first skin starts unlocked.
        CharacterUnlocks[0] = true;

        for (int i = 1; i < SkinChanger.Instance.getSkinCount; ++i)
        {
            CharacterUnlocks[i] = false;
        }

        //Local Debug 
        if (debugBuild && Application.platform == RuntimePlatform.WindowsEditor)
        {          
          //no locking AYCE so I can test intros. 
            AYCE_Unlocked = false;
        }


       // The reset values are written to disk immediately, replacing any previous save.
       SerializeSaveLoad.Instance.SaveData();
    }

    public void FireTrack(int dur)
    {
    }
        
}
