// Stand-in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi) and Unity's Social API
// (UnityEngine.SocialPlatforms): sign-in succeeds as a local player; the scores reported in this
// run are kept in memory and answer LoadScores and LoadUsers, best first, with ranks. There is no
// leaderboard server and no account here; any leaderboard id is accepted.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public enum UserScope { Global, FriendsOnly }
    public enum TimeScope { Today, Week, AllTime }

    public struct Range
    {
        public int from, count;
        public Range(int fromValue, int valueCount) { from = fromValue; count = valueCount; }
    }

    public interface IUserProfile { string userName { get; } string id { get; } }
    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
    public interface IScore
    {
        string leaderboardID { get; }
        long value { get; }
        string userID { get; }
        string formattedValue { get; }
        int rank { get; }
    }
    public interface ILeaderboard
    {
        string id { get; set; }
        UserScope userScope { get; set; }
        Range range { get; set; }
        IScore[] scores { get; }
        void LoadScores(Action<bool> callback);
    }

    public class LocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }
        public string userName { get { return "Player"; } }
        public string id { get { return "local-player"; } }
        public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
    }

    public class Score : IScore
    {
        public string leaderboardID { get; set; }
        public long value { get; set; }
        public string userID { get; set; }
        public int rank { get; set; }
        public string formattedValue { get { return value.ToString("N0", CultureInfo.InvariantCulture); } }
    }

    public class Leaderboard : ILeaderboard
    {
        public string id { get; set; }
        public UserScope userScope { get; set; }
        public Range range { get; set; } = new Range(1, 10);
        public IScore[] scores { get; private set; } = new IScore[0];
        public void LoadScores(Action<bool> callback)
        {
            // userScope is ignored here, so FriendsOnly gives the same rows as Global, unlike the
            // Social API, which keeps only friends' scores.
            scores = Social.Ranked(id).Skip(Math.Max(0, range.from - 1)).Take(range.count).ToArray();
            callback(true);
        }
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        static readonly List<Score> reported = new List<Score>();
        public static ILocalUser localUser { get; private set; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Score old = reported.FirstOrDefault(s => s.leaderboardID == board && s.userID == localUser.id);
            if (old == null) reported.Add(new Score { leaderboardID = board, userID = localUser.id, value = score });
            else old.value = Math.Max(old.value, score);
            callback(true);
        }

        internal static List<Score> Ranked(string board)
        {
            List<Score> list = reported.Where(s => s.leaderboardID == board).OrderByDescending(s => s.value).ToList();
            for (int i = 0; i < list.Count; i++) list[i].rank = i + 1;
            return list;
        }

        public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
        {
            // Every requested id gets the local player's profile, whatever the id, unlike the
            // Social API, which loads the profile of each given user.
            callback(userIDs.Select(id => (IUserProfile)localUser).ToArray());
        }
        public static ILeaderboard CreateLeaderboard() { return new Leaderboard(); }
        /// <summary>
        /// This only logs and no leaderboard screen opens, unlike the Social API, which shows one.
        /// </summary>
        public static void ShowLeaderboardUI() { Debug.Log("Social.ShowLeaderboardUI"); }

        /// <summary>Stand-in only: forgets the scores and the sign-in (for a new start).</summary>
        public static void Reset() { reported.Clear(); localUser = new LocalUser(); }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform { }
}

namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardStart { TopScores, PlayerCentered }
    public enum LeaderboardCollection { Public, Social }
    public enum LeaderboardTimeSpan { AllTime }
    public enum ResponseStatus { Success, SuccessWithStale, InternalError, NotAuthorized }

    public class LeaderboardScoreData
    {
        public ResponseStatus Status;
        public IScore[] Scores;
        public IScore PlayerScore;
    }

    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;
    using UnityEngine;

    public class PlayGamesPlatform
    {
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public static void InitializeInstance(PlayGamesClientConfiguration config) { }
        public static PlayGamesPlatform Activate() { return Instance; }

        public ILeaderboard CreateLeaderboard() { return Social.CreateLeaderboard(); }

        /// <summary>
        /// start, collection and timeSpan are ignored, so rows always come from the top of this
        /// run's ranking. PlayerCentered does not centre on the player as it does in Google Play
        /// Games.
        /// </summary>
        public void LoadScores(string board, LeaderboardStart start, int rowCount, LeaderboardCollection collection,
            LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
        {
            List<Score> ranked = Social.Ranked(board);
            Score mine = ranked.FirstOrDefault(s => s.userID == Social.localUser.id)
                ?? new Score { leaderboardID = board, userID = Social.localUser.id, rank = 0 };
            callback(new LeaderboardScoreData
            {
                Status = ResponseStatus.Success,
                Scores = ranked.Take(rowCount).ToArray(),
                PlayerScore = mine
            });
        }
    }
}
