/*
 * Fetches the top ten public all-time scores from Google Play Games, looks up a display name for
 * each, finds the local player among them and builds one UI row per entry. StartLeaderboardLoading
 * checks the network and sign-in state and then calls PostScore, which reports the stored top
 * score; the report's callback runs LoadGlobalLeaderboard. From there the results pass through a
 * score callback, a name lookup and a rank-finding coroutine, and the paths that receive scores
 * end in LoadData, which draws the rows. The parallel _Usernames and _Scores lists and _MyIndex
 * are shared by all of these steps. Start must run first, because it sets Instance and activates
 * the platform.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;


public class Bralarel_Leaderboards : MonoBehaviour
{
    private const string LEADERBOARD_IOS_ID = "YumYum_AllTime";
    private const string LEADERBOARD_ANDROID_ID = "YOUR_ANDROID_LEADERBOARD_ID";

    /// <summary>
    /// Assigned in Start, so it stays null until this component has started, and the last instance
    /// to start replaces any earlier one.
    /// </summary>
    public static Bralarel_Leaderboards Instance;

    /// <summary>
    /// Parent of the row objects. LoadData deletes its LeaderboardEntry children before rebuilding,
    /// and StartLeaderboardLoading records its local y position.
    /// </summary>
    [SerializeField]
    private GameObject entryContainer;
    [SerializeField]
    private GameObject entryPrefab;

    /// <summary>
    /// Each of these optional texts is null-checked before use, so any of them can be left
    /// unassigned.
    /// </summary>
    [SerializeField]
    private Text fallbackMessage_GameCenter;
    [SerializeField]
    private Text fallbackMessage_NoInternet;
    [SerializeField]
    private Text fallbackMessage_Loading;

    private List<LeaderboardEntry> listOfEntries;

    /// <summary>
    /// Upper bound on the rows LoadData creates; fewer are made when fewer names are loaded.
    /// </summary>
    [SerializeField]
    private int numberOfEntrants = 10;

    /// <summary>
    /// Kept in parallel, so the same index in both lists is one row in rank order;
    /// LoadGlobalLeaderboard replaces both with empty lists on each load.
    /// </summary>
    private List<string> _Usernames;
    private List<int> _Scores;
    /// <summary>
    /// One-based rank, written only by ContinueBoardLoading.
    /// </summary>
    private int _MyFinalRank;

    private int myScore;

    private bool inTop10;

    /// <summary>
    /// Zero-based row of the local player. The value -1 means the player has not been located, and
    /// LoadData then highlights no row.
    /// </summary>
    private int _MyIndex = -1;

    /// <summary>
    /// Read by LoadGlobalLeaderboard_Callback and ParseLeaderboardForUserRank.
    /// </summary>
    private ILeaderboard leaderboard_Global;

    private float initY;
    private float yDisplacement;

    public bool DebugOn;

    public void Start()
    {
        Instance = this;
        // Activating Play Games makes it the Social platform, so the later Social.localUser,
        // ReportScore and LoadUsers calls go through it.
        PlayGamesPlatform.Activate();
        PlayGamesPlatform.DebugLogEnabled = true;

        Debug.Log("Activated LB");
    }

    public void StartLeaderboardLoading()
    {
        Debug.Log("Starting LBs");

        // With no network the method stops here, before any sign-in attempt, and only the
        // no-internet text is shown.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (fallbackMessage_NoInternet != null)
            {
                fallbackMessage_NoInternet.gameObject.SetActive(true);
            }

            Debug.Log("No Interweb");
            return;

        }
        if (!Social.localUser.authenticated)
        {

            // The sign-in callback is asynchronous. On success, posting the top score starts the
            // chain that loads the board. On failure only a text is changed, and no rows or
            // loading message appear.
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Debug.Log("Authenticated");
                    PostScore(PersistProg.TopScore);
                }
                else
                {

                    Debug.Log("Failed Auth");
                    if (fallbackMessage_GameCenter != null)
                    {
                        fallbackMessage_GameCenter.text = "Please Enable Google Play Services on your device to use Leaderboards.";
                    }
                }
            });
        }
        else if (Social.localUser.authenticated)
        {

            Debug.Log("Already authed and gfonna LB it up");

            PostScore(PersistProg.TopScore);
        }

        // This runs right after sign-in or the report has been started, without waiting for their
        // callbacks.
        initY = entryContainer.transform.localPosition.y;

    }

    void LoadGlobalLeaderboard()
    {

        if (fallbackMessage_Loading != null)
        {
            fallbackMessage_Loading.gameObject.SetActive(true);
        }

        _Usernames = new List<string>();
        _Scores = new List<int>();

        leaderboard_Global = PlayGamesPlatform.Instance.CreateLeaderboard();
        // Requests the top 10 public all-time entries and hands the result to
        // LoadAndroidLB_Callback.
        PlayGamesPlatform.Instance.LoadScores
            (
                LEADERBOARD_ANDROID_ID,
                LeaderboardStart.TopScores,
                10,
                LeaderboardCollection.Public,
                LeaderboardTimeSpan.AllTime,
                (data) =>
                {
                    LoadAndroidLB_Callback(data);
                }
            );

    }

    void LoadAndroidLB_Callback(LeaderboardScoreData leaderboard)
    {
        Debug.Log("Successful LBS");

        // userIDs is sized to the returned entries and filled in the same order as _Scores, so
        // index i in both refers to the same entry.
        string[] userIDs = new string[leaderboard.Scores.Length];

        int count = 0;
        foreach (IScore score in leaderboard.Scores)
        {

            if (leaderboard.Scores.Length < count + 1)
            {
                break;
            }

            userIDs[count] = leaderboard.Scores[count].userID;

            string scoreString = leaderboard.Scores[count].formattedValue;
            // Commas are removed before Convert.ToInt32, so a formatted value of "12,345" becomes
            // 12345.
            if (scoreString.Contains(","))
            {
                scoreString = CleanString(scoreString);
            }
            _Scores.Add(System.Convert.ToInt32(scoreString));

            count++;
        }

        if (userIDs.Length > 0)
        {

            // LoadUsers is asynchronous. Names are appended in the order of the returned profiles,
            // pairing userProfiles[i] with the i-th score. The rank search starts only inside this
            // callback because it reads _Usernames.
            Social.LoadUsers(userIDs,
                (userProfiles) =>
                {
                    for (int i = 0; i < userIDs.Length; i++)
                    {
                        if (leaderboard.Scores.Length > i)
                        {
                            _Usernames.Add(userProfiles[i].userName);
                            Debug.Log("Adding " + _Usernames[i] + " to username array");
                        }
                    }

                    StartCoroutine(ParseLeaderboardForUserRankAndroid(leaderboard));
                }
            );
        }
        else
        {
            // On an empty board the only row shown is the local player with the stored TopScore.
            Debug.Log("No other Entries so just add self");
            _Scores.Add(PersistProg.TopScore);
            _Usernames.Add(Social.localUser.userName);
            LoadData();
        }
       

    }

    /// <summary>
    /// Walks the returned entries one per frame until an entry's userID matches the local user. On
    /// a match it sets _MyIndex from the one-based rank (a rank of 0 maps to row 0) and sets
    /// myScore. If the stored TopScore beats the board's value, or the player is absent from a full
    /// top ten, it continues with ContinueBoardLoadingAndroid; otherwise it draws the rows.
    /// </summary>
    IEnumerator ParseLeaderboardForUserRankAndroid(LeaderboardScoreData leaderboard)
    {
        bool newHighScore = false;
        bool notFound = true;

        Debug.Log("Myself is " + Social.localUser.userName);
        Debug.Log("Looking for user");

        foreach (IScore score in leaderboard.Scores)
        {


            // Indexing _Usernames with rank - 1 relies on the ranks running 1..n in the same order
            // as the list.
            Debug.Log("Found user " + _Usernames[score.rank - 1]);
            if (score.userID == Social.localUser.id)
            {
                if (score.rank != 0)
                {
                    Debug.Log("Score rank" + score.rank);
                    _MyIndex = score.rank - 1;
                }
                else
                {
                    _MyIndex = 0;
                }
                string scoreString = score.formattedValue;
                if (scoreString.Contains(","))
                {
                    scoreString = CleanString(score.formattedValue);
                }

                myScore = System.Convert.ToInt32(scoreString);
                notFound = false;
                break;
            }

            // Only entries that don't match wait a frame, because a match breaks out of the loop
            // first.
            yield return null;

        }

        // For example, rank 4 gives _MyIndex 3, so inTop10 becomes true; -1 means no match was
        // found.
        if (_MyIndex < 10 && _MyIndex != -1)
        {
            inTop10 = true;
        }


        if (PersistProg.TopScore > myScore && !notFound)
        {
            Debug.Log("setting new high score");
            newHighScore = true;

            StartCoroutine("ContinueBoardLoadingAndroid");
        }
        else if (notFound && _Usernames.Count == 10)
        {
            Debug.Log("Not found");
            StartCoroutine("ContinueBoardLoadingAndroid");

        }
        else if (!newHighScore)
        {
            //do whatever happens normally
            LoadData();
        }
           


    }

    /// <summary>
    /// Fetches one player-centered entry and inserts the local name and that entry's score at index
    /// 9, the tenth row. With ten rows already loaded, the previous tenth entry moves to index 10,
    /// which is past the rows LoadData draws when numberOfEntrants is 10. _MyIndex is left
    /// unchanged.
    /// </summary>
    void ContinueBoardLoadingAndroid()
    {

        PlayGamesPlatform.Instance.LoadScores
            (
                LEADERBOARD_ANDROID_ID,
                LeaderboardStart.PlayerCentered,
                1,
                LeaderboardCollection.Public,
                LeaderboardTimeSpan.AllTime,
                (data) =>
                {

                    Debug.Log("Continued loading LBs");

                    _Usernames.Insert(9, Social.localUser.userName);

                    string scoreString = data.Scores[0].formattedValue;
                    if (scoreString.Contains(","))
                    {
                        scoreString = CleanString(data.Scores[0].formattedValue);
                    }
                    int score = int.Parse(scoreString);
                    _Scores.Insert(9, score);
                    LoadData();
                }
            );
    }

    /// <summary>
    /// Does the same work as LoadAndroidLB_Callback but reads leaderboard_Global after a bool
    /// result. A false result does nothing, so the loading text stays visible.
    /// </summary>
    void LoadGlobalLeaderboard_Callback(bool result)
    {
        if (result == true)
        {
            Debug.Log("Successful LBS");
            string[] userIDs = new string[leaderboard_Global.scores.Length];

            int count = 0;
            foreach (IScore score in leaderboard_Global.scores)
            {


                if (leaderboard_Global.scores.Length < count + 1)
                {
                    break;
                }

                userIDs[count] = leaderboard_Global.scores[count].userID;

                string scoreString = leaderboard_Global.scores[count].formattedValue;
                if (scoreString.Contains(","))
                {
                    scoreString = CleanString(scoreString);
                }
                _Scores.Add(System.Convert.ToInt32(scoreString));

                count++;

            }

            if (userIDs.Length > 0)
            {

                Social.LoadUsers(userIDs,
                    (userProfiles) =>
                    {
                        for (int i = 0; i < userIDs.Length; i++)
                        {
                            if (leaderboard_Global.scores.Length > i)
                            {
                                _Usernames.Add(userProfiles[i].userName);
                            }
                        }

                        StartCoroutine(ParseLeaderboardForUserRank());
                    }
                );
            }
            else
            {
                Debug.Log("No other Entries so just add self");
                _Scores.Add(PersistProg.TopScore);
                _Usernames.Add(Social.localUser.userName);
                LoadData();
            }
        }
    }



    /// <summary>
    /// Matches the Android rank search, except that it first resets myScore to 0. When the stored
    /// score is higher, it reorders the local lists through SetNewScore instead of fetching again.
    /// </summary>
    IEnumerator ParseLeaderboardForUserRank()
    {
        bool newHighScore = false;
        bool notFound = true;

        Debug.Log("Myself is " + Social.localUser.userName);
        Debug.Log("Looking for user");

        myScore = 0;
        foreach (IScore score in leaderboard_Global.scores)
        {


            Debug.Log("Found user " + _Usernames[score.rank - 1]);
            if (score.userID == Social.localUser.id)
            {
                if (score.rank != 0)
                {
                    Debug.Log("Score rank" + score.rank);
                    _MyIndex = score.rank - 1;
                }
                else
                {
                    _MyIndex = 0;
                }
                string scoreString = score.formattedValue;
                if (scoreString.Contains(","))
                {
                    scoreString = CleanString(score.formattedValue);
                }

                myScore = System.Convert.ToInt32(scoreString);
                notFound = false;
                break;
            }

            yield return null;

        }

        if (_MyIndex < 10 && _MyIndex != -1)
        {
            inTop10 = true;
        }


        if (PersistProg.TopScore > myScore && !notFound)
        {
            Debug.Log("setting new high score");
            newHighScore = true;
            SetNewScore(PersistProg.TopScore);
        }
        else if (notFound && _Usernames.Count == 10)
        {
            Debug.Log("Not found");

            ContinueBoardLoadingAndroid();
        }
        else if (!newHighScore)
        {
            //do whatever happens normally
            LoadData();
        }
           


    }


    /// <summary>
    /// Pages through the ranks after the first ten, 50 at a time, looking for the first listed
    /// score below the stored top score; that entry's rank becomes the player's rank. Pages start
    /// at 10, 60, 110 and so on.
    /// </summary>
    IEnumerator ContinueBoardLoading()
    {
        bool running = true;
        int counter = 0;

        int LB_NumberPerParse = 50;

        int myHighScore = PersistProg.TopScore;

        myScore = myHighScore;

        while (running)
        {
            ILeaderboard leaderboard = Social.CreateLeaderboard();
            leaderboard.id = LEADERBOARD_ANDROID_ID;
            leaderboard.userScope = UserScope.Global;

            int LB_IterationStart = 10;

            leaderboard.range = new Range(LB_IterationStart + (LB_NumberPerParse * counter), LB_NumberPerParse);
            // counter is incremented before the callback reads it. An empty first page therefore
            // gives 10 + 50 * 1 + 1 = 61 as the final rank.
            counter++;

            bool waiterBool = true;
            // LoadScores is asynchronous; the waiterBool loop below holds the coroutine until the
            // callback finishes a page without finding a match.
            leaderboard.LoadScores((bool result) =>
                {

                    Debug.Log("Leaderboard continueing with size of" + leaderboard.scores.Length);

                    string[] userIDs = new string[leaderboard.scores.Length];

                    if (userIDs.Length == 0)
                    {
                        _MyFinalRank = LB_IterationStart + (LB_NumberPerParse * counter) + 1;
                        _MyIndex = _MyFinalRank - 1;
                        LoadData();
                        running = false;
                        return;
                    }


                    foreach (IScore score in leaderboard.scores)
                    {
                        int listedScore = System.Convert.ToInt32(CleanString(score.formattedValue));
                        // The comparison is strict, so a listed score equal to the stored one
                        // doesn't stop the search.
                        if (myHighScore > listedScore)
                        {
                            _MyFinalRank = score.rank;
                            _MyIndex = _MyFinalRank - 1; //zero-index it
                            Debug.Log("Found myself at " + _MyIndex);
                            LoadData();
                            running = false;
                            return;
                        }



                    }

                    waiterBool = false;

                }
                );

            while (waiterBool)
            {
                yield return null;
            }

        }



    }

    /// <summary>
    /// Hides the loading text and, after the first call, deletes the previous rows. It then creates
    /// up to numberOfEntrants rows showing rank i + 1 and highlights the row where i equals
    /// _MyIndex. It returns early when the names run out, and _Scores must hold at least as many
    /// items as the names shown.
    /// </summary>
    void LoadData()
    {
        if (fallbackMessage_Loading != null)
        {
            fallbackMessage_Loading.gameObject.SetActive(false);
        }

        if (listOfEntries != null)
        {
            LeaderboardEntry[] entries = entryContainer.GetComponentsInChildren<LeaderboardEntry>();
            for (int i = 0; i < entries.Length; i++)
            {
                // DestroyImmediate removes the old rows at once, so they are gone before new rows
                // are attached to the same container in this call.
                DestroyImmediate(entries[i].gameObject);
            }
        }

        Transform parent = entryContainer.transform;

        listOfEntries = new List<LeaderboardEntry>();


        for (int i = 0; i < numberOfEntrants; i++)
        {

            if ((_Usernames.Count - 1) < i)
            {
                return;
            }

            LeaderboardEntry thisEntry = Instantiate(entryPrefab).GetComponent<LeaderboardEntry>();
            thisEntry.SetInfo(_Usernames[i], _Scores[i].ToString(), i + 1, i == _MyIndex);
            thisEntry.gameObject.transform.SetParent(parent, false);

            listOfEntries.Add(thisEntry);

        }

    }



    /// <summary>
    /// Removes every comma. The i-- after Remove checks again the index the next character moved
    /// into, so consecutive commas also go: "1,,234" becomes "1234".
    /// </summary>
    string CleanString(string word)
    {

        for (int i = 0; i < word.Length; i++)
        {

            if (word[i] == ',')
            {
                word = word.Remove(i, 1);
                i--;
            }
        }

        return word;
    }

    /// <summary>
    /// Moves the local player's row to the place newScore takes in the descending list. It picks
    /// the first i with newScore &gt;= _Scores[i] that isn't the player's own row. If the own row
    /// was passed as qualifying, the index is lowered by one, because removing that row shifts the
    /// later rows up.
    /// </summary>
    public void SetNewScore(int newScore)
    {

        Debug.Log("Getting new score");

        int insertIndex = -1;

        bool myPosition = false;

        for (int i = 0; i < _Usernames.Count; i++)
        {

            if (newScore >= _Scores[i])
            {


                if (i != _MyIndex)
                {

                    // Example: scores [500,300,200], _MyIndex 1, newScore 350. At i = 1 the own
                    // row sets myPosition; at i = 2 insertIndex becomes 1. After removal the list
                    // is [500,200], and inserting gives [500,350,200].
                    insertIndex = myPosition ? i - 1 : i;


                    break;

                }
                else
                {
                    myPosition = true;
                }


            }
        }

        if (insertIndex < 10 && insertIndex != -1)
        {
            inTop10 = true;
        }

        string myUsername = Social.localUser.userName;

        if (_MyIndex != -1)
        {
            _Usernames.RemoveAt(_MyIndex);
            _Scores.RemoveAt(_MyIndex);
        }

        // If no row qualifies, the player is appended at the end after removal.
        if (insertIndex == -1)
        {
            _MyIndex = _Usernames.Count;
        }
        else
        {

            _MyIndex = insertIndex <= 0 ? 0 : insertIndex;

        }

        _Usernames.Insert(_MyIndex, myUsername);
        _Scores.Insert(_MyIndex, newScore);
        myScore = newScore;
        LoadData();

    }

    /// <summary>
    /// Only runs when signed in. The callback loads the board whatever the success flag says, so
    /// the rows still load after a failed report.
    /// </summary>
    public void PostScore(int score)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, LEADERBOARD_ANDROID_ID, (bool success) =>
                {
                    Debug.Log("Score of " + score + " is submitted");
                    LoadGlobalLeaderboard();
                });
        }
    }

    /// <summary>
    /// Static, so it can open the platform's leaderboard UI without Instance being set.
    /// </summary>
    public static void ShowLB()
    {
        Social.ShowLeaderboardUI();   //show leaderboards interface
    }
	
}
