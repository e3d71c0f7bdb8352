using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

/// <summary>
/// Changing these fields changes the saved binary layout that existing save files must still match.
/// </summary>
[System.Serializable]
public class PlayerData
{
    //Currency
    public int CoinCount;
    public int HighScore;    
        //Power Up Consumables
    public int ZapCount;
    public int SmashCount;    
        //Cravings
    public int CraveCount;
    public int HeartCount;    
        //Additional Punch Cards
    public bool[] CharacterUnlocks;
    public bool AYCE;        
}

/// <summary>
/// Loading allows only PlayerData and bool[]; any other type named in the save stream throws
/// SerializationException.
/// </summary>
sealed class PlayerDataBinder : SerializationBinder
{
    public override System.Type BindToType(string assemblyName, string typeName)
    {
        if (typeName == typeof(PlayerData).FullName)
            return typeof(PlayerData);
        if (typeName == typeof(bool[]).FullName)
            return typeof(bool[]);
        throw new SerializationException("Unexpected type in save data: " + typeName);
    }
}

public class SerializeSaveLoad : MonoBehaviour
{

    public static SerializeSaveLoad Instance;
       

    /// <summary>
    /// persistentDataPath has no trailing slash, so the name needs its own.
    /// </summary>
    private const string SAVEDATA_FILENAME = "/SaveData.dat"; //including the forwardslash is important

    public static PlayerData Data;


    void Awake()
    {
        if (Instance == null)
        {            
            Instance = this;
        }
        else
        {
            DestroyImmediate(gameObject);//destroy instance...
            return;
        }
    }

    /// <summary>
    /// Overwrites the whole file with the current PersistProg statics each time it is called.
    /// </summary>
    public PlayerData SaveData()
    {

        BinaryFormatter bf = new BinaryFormatter(); // We create instance of class that will save our data into. the binary formatter.

        FileStream file = File.Create(Application.persistentDataPath + SAVEDATA_FILENAME);
        //ok this is interesting, this is all located at application.persistantdatapath which is wehre persistant data resides. but then you add a / and a saveddata_filename...
        //this is the name of the file. this is one file.
        //you are creating the file and it is returning a filestrema which you just put in a file.

        PlayerData data = new PlayerData();

        data.ZapCount = PersistProg.ZapCount;
        data.SmashCount = PersistProg.SmashCount;
        data.CraveCount = PersistProg.CraveCount;
        data.HeartCount = PersistProg.HeartCount;      
        data.CoinCount = PersistProg.CoinCount;
        data.HighScore = PersistProg.TopScore;        
        // Passes the array reference, not a copy.
        data.CharacterUnlocks = PersistProg.CharacterUnlocks;      
        data.AYCE = PersistProg.AYCE_Unlocked;

        bf.Serialize(file, data); //so the data variable has now been saved or serialized, so you did that and put it in the file;
        file.Close();     

        return data;
    }

    /// <summary>
    /// Returns null when there is no save file yet; callers must handle that case.
    /// </summary>
    public PlayerData LoadData()
    {

        if (File.Exists(Application.persistentDataPath + SAVEDATA_FILENAME)) //you firsthave to ask if the file exist or if you are going to get an error.
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new PlayerDataBinder();

            // The stream is not closed if Deserialize throws, and a corrupt or foreign file throws
            // here.
            FileStream file = File.Open(Application.persistentDataPath + SAVEDATA_FILENAME, FileMode.Open); //open it - loading.

            PlayerData data = (PlayerData)bf.Deserialize(file); // you are taking a file and casting it to the playerdata.
            file.Close();
            return data;
        }
        else
            return null;

    }
}
