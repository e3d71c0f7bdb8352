using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests
{
    static Hero StartRound()
    {
        Hero hero = StartTests.StartGame();
        Program.Run("click", "FakeStartButton");
        Loop.Run(3f);
        return hero;
    }

    [Fact]
    public void TheSpawnLoopFillsEverySpawnPoint()
    {
        StartRound();
        GameObject[] spawns = GameObject.FindGameObjectsWithTag("spawn");
        bool[] filled = new bool[spawns.Length];
        for (int t = 0; t < 20; t++)
        {
            Loop.Run(1f);
            for (int i = 0; i < spawns.Length; i++)
                filled[i] |= Object.FindObjectsOfType<PlanetGenerator>().Any(f => Vector2.Distance(f.transform.position, spawns[i].transform.position) < 1f);
        }

        Assert.All(filled, Assert.True);
    }

    [Fact]
    public void ClearAllDisablesEveryActiveAsteroidAndCrate()
    {
        StartRound();
        for (int i = 0; i < 3; i++)
        {
            Basic_OBJ_Pool.Instance.getObject(PoolObjectTypes.Asteroids).transform.position = new Vector3(i * 30f, 300f, 0f);
            Basic_OBJ_Pool.Instance.getObject(PoolObjectTypes.Crates).transform.position = new Vector3(i * 30f, 400f, 0f);
        }

        SpawnControl.Instance.ClearAll();

        Assert.Empty(Basic_OBJ_Pool.Instance.getActiveList(PoolObjectTypes.Asteroids));
        Assert.Empty(Basic_OBJ_Pool.Instance.getActiveList(PoolObjectTypes.Crates));
    }

    [Fact]
    public void TheMagnetPullsCoinFood()
    {
        Hero hero = StartRound();
        PlanetGenerator coin = Basic_OBJ_Pool.Instance.getObject(PoolObjectTypes.Food).GetComponent<PlanetGenerator>();
        coin.tag = "Coin";
        coin.transform.position = hero.transform.position + new Vector3(50f, 0f, 0f);
        hero.magnet = true;

        Loop.Run(1f);

        Assert.True(Vector2.Distance(coin.transform.position, hero.transform.position) < 45f);
    }
}
