/*
 * Plays a round until the hero dies with a stored top score, then opens the leaderboard and checks
 * its single row: the score without separators, rank 1, and yellow text. It then reloads the board
 * to check that the rows are replaced and not stacked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LeaderboardTests
{
    /// <summary>
    /// Reads the Text on the row's named child. A missing child fails as a null reference rather
    /// than as an assertion.
    /// </summary>
    static string Text(LeaderboardEntry row, string field) { return row.transform.Find(field).GetComponent<Text>().text; }

    [Fact]
    public void TheBestScoreComesBackAsThePlayersRankedRowWithoutCommas()
    {
        Hero hero = StartTests.StartRound();
        PersistProg.TopScore = 1234567;
        hero.Death("Impact");
        Loop.Run(10f);
        Program.Run("click", "LeaderboardButton");

        LeaderboardEntry row = Object.FindObjectsOfType<LeaderboardEntry>().Single();
        Assert.Equal("1234567", Text(row, "_ScoreText"));
        Assert.Equal("1", Text(row, "_RankText"));
        Assert.Equal(Color.yellow, row.transform.Find("_ScoreText").GetComponent<Text>().color);

        // Loading the board again rebuilds its rows rather than adding to them.
        NewLBs.Instance.StartLeaderboardLoading();
        Loop.Run(10f);
        Assert.Single(Object.FindObjectsOfType<LeaderboardEntry>());
    }
}
