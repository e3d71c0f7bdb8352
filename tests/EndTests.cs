/*
 * Tests for the end of a round. Each test drives a round to a death through the StartTests and
 * HazardTests helpers. It then checks what is saved, what a relaunch loads back into PersistProg,
 * the score board and RoundStats, and which analytics events record the round and the lifetime
 * totals.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

public class EndTests
{
    /// <summary>
    /// Running three seconds after the death lets the work that follows it finish before a test
    /// checks anything.
    /// </summary>
    static void Die(Hero hero, string death)
    {
        hero.Death(death);
        Loop.Run(3f);
    }

    /// <summary>
    /// Takes the latest recorded event of that name. Last throws if no such event was sent, which
    /// fails the test.
    /// </summary>
    static IDictionary<string, object> LastEvent(string name)
    {
        return Analytics.events.Last(e => e.Key == name).Value;
    }

    [Fact]
    public void AFinishedRoundIsSavedAndTheNextLaunchLoadsIt()
    {
        Hero hero = StartTests.StartRound();
        ScoreBoard.Instance.AddCoins(1);
        ScoreBoard.Instance.AddPointsToScore(120);
        Loop.Run(1f);
        Die(hero, "Impact");
        Assert.True(HazardTests.Ended());
        int score = ScoreBoard.Instance.Score;

        // The in-memory counters are zeroed first, so the values asserted below can only come from
        // what the relaunch loads.
        PersistProg.TopScore = PersistProg.CoinCount = 0;
        StartTests.StartGame(fresh: false);

        Assert.Equal(score, PersistProg.TopScore);
        Assert.Equal(1, PersistProg.CoinCount);
        Assert.Equal("1", ScoreBoard.Instance.CoinText.text);
    }

    [Fact]
    public void TheRoundStatsStartFromTheLoadedCounts()
    {
        StartTests.StartGame();
        PersistProg.SmashCount = 50;
        SerializeSaveLoad.Instance.SaveData();

        PersistProg.SmashCount = 0;
        StartTests.StartGame(fresh: false);

        // Index 3 of the round stats is compared with the smash count of 50 that was saved before
        // the relaunch.
        Assert.Equal(50, Object.FindObjectOfType<RoundStats>().stats[3]);
    }

    [Fact]
    public void TheRoundEventTimesAndCountsOnlyThisRound()
    {
        Hero hero = StartTests.StartRound();
        HazardTests.EatSpecial(hero, 0);
        Die(hero, "MonsterMeteor");
        Assert.Equal(1, LastEvent("Per Round Stats")["Spicy Modes"]);
        Assert.Equal(1, LastEvent("AllTime Stats")["Death By MonsterMeteor"]);
        Assert.True((float)LastEvent("AllTime Stats")["Average Time"] > 0f);

        Program.Run("click", "RestartButton");
        Loop.Run(1f);
        StartTests.Begin();
        // The hero is looked up again after the restart rather than reusing the first round's
        // reference.
        Die(Object.FindObjectOfType<Hero>(), "Impact");

        // The first round's spicy mode must not carry over: the per-round count goes back to 0,
        // while the lifetime rounds count reaches 2.
        Assert.Equal(0, LastEvent("Per Round Stats")["Spicy Modes"]);
        Assert.True((float)LastEvent("Per Round Stats")["Round Time"] > 0f);
        Assert.Equal(2, LastEvent("AllTime Stats")["Rounds Played"]);
    }

    [Fact]
    public void ResetStatsZeroesTheLifetimeKeys()
    {
        Hero hero = StartTests.StartRound();
        Die(hero, "Monster");

        Object.FindObjectOfType<SettingsMenu>().ResetStats();

        Assert.Equal(0, PlayerPrefs.GetInt("monster", 1));
        Assert.Equal(0, PlayerPrefs.GetInt("totalRoundsPlayed", 1));
        Assert.False(PlayerPrefs.HasKey("totalRoundsPlayer"));
    }

    [Fact]
    public void AShortRoundsStatsPanelSettles()
    {
        Hero hero = StartTests.StartRound();
        Die(hero, "Impact");

        RoundStats stats = Object.FindObjectOfType<RoundStats>();
        // No pending Invoke may remain once the panel has filled its titles.
        Assert.False(stats.IsInvoking());
        Assert.NotEqual("", stats.stat2title.text);
        Assert.NotEqual("", stats.stat3title.text);
    }
}
