/*
 * Exercises a running round through the object pool. It covers the food spawn loop across tagged
 * spawn points, clearing every asteroid and crate, an emerald poop's score and saved flag, and the
 * magnet pulling food tagged as a coin. Each test starts its own round and drives frames directly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests
{
    [Fact]
    public void TheSpawnLoopUsesEverySpawnPoint()
    {
        Hero hero = StartTests.StartRound();
        GameObject[] spawns = GameObject.FindGameObjectsWithTag("spawn");
        // One flag per spawn point, set when newly active food appears within 0.1 units of it.
        // Flags are only ORed, so a point counts if it was ever hit.
        bool[] used = new bool[spawns.Length];
        List<GameObject> before = new List<GameObject>();
        // 1800 frames at 1/60 s is 30 seconds of play, with a short hold every 90 frames (1.5 s).
        for (int frame = 0; frame < 1800; frame++)
        {
            // Food stays where it spawned, so the player keeps flying on to free the spawn points.
            if (frame % 90 == 0) Program.Run("hold", "0.05");
            Loop.Step(1f / 60f);
            List<GameObject> now = new List<GameObject>(Basic_OBJ_Pool.Instance.getActiveList(PoolObjectTypes.Food));
            // Only food that was not active on the previous frame counts as new. Because before is
            // replaced by this frame's list, food that is recycled and reappears counts again.
            foreach (GameObject food in now.Except(before))
                for (int i = 0; i < spawns.Length; i++)
                    used[i] |= Vector2.Distance(food.transform.position, spawns[i].transform.position) < 0.1f;
            before = now;
        }

        Assert.All(used, Assert.True);
    }

    [Fact]
    public void ClearAllDisablesEveryActiveAsteroidAndCrate()
    {
        StartTests.StartRound();
        for (int i = 0; i < 3; i++)
        {
            // The three of each are spread out at x = 0, 30 and 60, at heights 300 and 400, so
            // none share a place before the clear.
            Basic_OBJ_Pool.Instance.getObject(PoolObjectTypes.Asteroids).transform.position = new Vector3(i * 30f, 300f, 0f);
            Basic_OBJ_Pool.Instance.getObject(PoolObjectTypes.Crates).transform.position = new Vector3(i * 30f, 400f, 0f);
        }

        SpawnControl.Instance.ClearAll();

        Assert.Empty(Basic_OBJ_Pool.Instance.getActiveList(PoolObjectTypes.Asteroids));
        Assert.Empty(Basic_OBJ_Pool.Instance.getActiveList(PoolObjectTypes.Crates));
    }

    [Fact]
    public void AnEmeraldPoopIsWorthAThousandPoints()
    {
        Hero hero = StartTests.StartRound();
        Program.Run("hold", "0.05");
        GameObject poop = Object.Instantiate(hero.emeraldPoop, hero.transform.position + new Vector3(0f, 60f, 0f), Quaternion.identity);
        Loop.Run(0.5f);
        int before = ScoreBoard.Instance.Score;

        poop.transform.position = hero.transform.position;
        Loop.Run(0.1f);

        // This uses at least rather than equal, since other food eaten in the same 0.1 s can also
        // add points.
        Assert.True(ScoreBoard.Instance.Score >= before + 1000);
        Assert.Equal(1, PlayerPrefs.GetInt("EmeraldPoop"));
    }

    [Fact]
    public void TheMagnetPullsCoinFood()
    {
        Hero hero = StartTests.StartRound();
        // A quiet sky: no other food knocks the coin away.
        foreach (GameObject food in Basic_OBJ_Pool.Instance.getActiveList(PoolObjectTypes.Food).ToList()) food.SetActive(false);
        PlanetGenerator coin = Basic_OBJ_Pool.Instance.getObject(PoolObjectTypes.Food).GetComponent<PlanetGenerator>();
        coin.tag = "Coin";
        coin.transform.position = hero.transform.position + new Vector3(50f, 0f, 0f);
        hero.magnet = true;

        Loop.Run(1f);

        // The coin starts 50 units away, so ending under 45 shows it moved toward the hero within
        // one second.
        Assert.True(Vector2.Distance(coin.transform.position, hero.transform.position) < 45f);
    }
}
