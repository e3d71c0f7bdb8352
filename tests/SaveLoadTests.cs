using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveLoadTests
{
    [Fact]
    public void SaveDataWritesTheFileAndLoadDataReadsItBack()
    {
        Engine.Fresh();
        SerializeSaveLoad saver = new GameObject("Persist").AddComponent<SerializeSaveLoad>();
        PersistProg.CoinCount = 42;
        PersistProg.TopScore = 900;
        PersistProg.CraveCount = 3;
        PersistProg.CharacterUnlocks = new[] { true, false, true };
        PersistProg.AYCE_Unlocked = false;

        saver.SaveData();
        PlayerData data = saver.LoadData();

        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "SaveData.dat")));
        Assert.Equal(42, data.CoinCount);
        Assert.Equal(900, data.HighScore);
        Assert.Equal(3, data.CraveCount);
        Assert.Equal(new[] { true, false, true }, data.CharacterUnlocks);
    }
}
