/*
 * Shows a Google Play Games top-ten leaderboard. StartLeaderboardLoading checks the connection and
 * sign-in, then PostScore reports the stored top score. Five seconds after that report,
 * LoadGlobalLeaderboard fetches the top ten. Its callback pairs player names with scores, and
 * LoadAndroidData rebuilds the rows, putting the local player in the last row when their name is
 * not in the fetched list. Fallback texts cover no connection, failed sign-in, loading and a
 * player with no rank.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class NewLBs : MonoBehaviour
{  
    #region Leaderboard Variables
    const string LEADERBOARD_IOS_ID = "YOUR_IOS_LEADERBOARD_ID";
    const string LEADERBOARD_ANDROID_ID = "YOUR_ANDROID_LEADERBOARD_ID";

    public static NewLBs Instance;

    [SerializeField]
    private GameObject entryContainer;

    [SerializeField]
    private GameObject entryPrefab;

    [SerializeField]
    private Text fallbackMessage_GameCenter;

    [SerializeField]
    private Text fallbackMessage_NoInternet;

    [SerializeField]
    private Text fallbackMessage_Loading;

    [SerializeField]
    private Text fallbackMessage_HiddenProfile;

    [SerializeField]
    private int numberOfEntrants = 10;
    #endregion

    #region LB Usernames and Scores
    private List<LeaderboardEntry> listOfEntries;
    private List<string> _Usernames;
    private List<string> _Scores;
    private bool _InTop10;
    #endregion

    ILeaderboard _LeaderboardInstance;

    #region Leaderboard Setup
    void Start()
    {   
        // Instance is assigned in Start, so other scripts can reach it only after this object has
        // started.
        Instance = this;
        PlayGamesPlatform.Activate();
        PlayGamesPlatform.DebugLogEnabled = true;

        Debug.Log("Activated LB");
    }

    public void StartLeaderboardLoading()
    {
        // New lists each time, so a repeat load does not append to the previous names and scores.
        _Usernames = new List<string>();        
        _Scores = new List<string>();
        _InTop10 = false;

        Debug.Log("Starting LBs");

        // Without a connection, only the no-internet message is shown and nothing else loads.
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            if(fallbackMessage_NoInternet != null)
            {
                fallbackMessage_NoInternet.gameObject.SetActive(true);
            }

            Debug.Log("No Interweb");

            return;
        } 

        if(Social.localUser.authenticated == false)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if(success)
                {
                    Debug.Log("Authenticated");
                    // Sign-in and posting happen in one step; the leaderboard load follows from
                    // PostScore.
                    PostScore(PersistProg.TopScore);
                }
                else
                {
                    Debug.Log("Failed Auth");
                    if(fallbackMessage_GameCenter != null)
                    {
                       fallbackMessage_GameCenter.text = "Please Enable Google Play Services on your device to use Leaderboards.";
                    }
                }
            });
            
        }


        else if (Social.localUser.authenticated == true)
        {
            Debug.Log("Already authed and gfonna LB it up");
            PostScore(PersistProg.TopScore);
        }
    }
    #endregion

    #region Leaderboard Post and Score Counting
    public void PostScore(int score)
    {
        if(Social.localUser.authenticated == true)
        {
            // The callback runs whether or not the report succeeded, so the loading text and the
            // delayed leaderboard load happen either way.
            Social.ReportScore(score, LEADERBOARD_ANDROID_ID, (bool success) => {
            
            Debug.Log("Score of " + score + " is submitted");
                if(fallbackMessage_Loading != null)
                {
                    fallbackMessage_Loading.gameObject.SetActive(true);
                }
            Invoke("LoadGlobalLeaderboard", 5);
        });

        }
        
    }      

    private void LoadGlobalLeaderboard()
    {
        _LeaderboardInstance = PlayGamesPlatform.Instance.CreateLeaderboard();

        // Requests the first 10 public all-time top scores and hands the result to the callback.
        PlayGamesPlatform.Instance.LoadScores(LEADERBOARD_ANDROID_ID, GooglePlayGames.BasicApi.LeaderboardStart.TopScores, 10, GooglePlayGames.BasicApi.LeaderboardCollection.Public, GooglePlayGames.BasicApi.LeaderboardTimeSpan.AllTime, (data) => {
            LoadAndroidLB_Callback(data);
        });
    }

    #endregion

    #region Platform-Specific Score Records and Usernames    
    private void LoadAndroidLB_Callback(GooglePlayGames.BasicApi.LeaderboardScoreData leaderboard)
    {
        // On any status other than Success nothing is built, and the loading text stays up.
        if(leaderboard.Status == GooglePlayGames.BasicApi.ResponseStatus.Success)
        {

        Debug.Log("Successful LBS");

            // Profiles are looked up by these IDs, and names and scores are added by index, so the
            // i-th profile is paired with the i-th score.
            var userIDs = new string[leaderboard.Scores.Length];
            for(int i =0; i < leaderboard.Scores.Length; i++)
            {
                userIDs[i] = leaderboard.Scores[i].userID;
            }

            Social.LoadUsers(userIDs, (userProfiles) =>
            {
                for (int i = 0; i < userIDs.Length; i++)
                {
                    _Usernames.Add(userProfiles[i].userName);
                    _Scores.Add(leaderboard.Scores[i].formattedValue);

                    // Membership in the fetched list is judged by display name, not by user ID.
                    if(userProfiles[i].userName == Social.localUser.userName)
                    {
                        _InTop10 = true;
                    }
                }

                // A player rank of 0 is treated as a hidden profile: that message is shown instead
                // of the table.
                if (leaderboard.PlayerScore.rank == 0)
                {

                   if (fallbackMessage_HiddenProfile != null)
                    {
                        fallbackMessage_HiddenProfile.gameObject.SetActive(true);
                    }

                    if (fallbackMessage_Loading != null)
                    {
                        fallbackMessage_Loading.gameObject.SetActive(false);
                    }
                }
                else
                {
                    LoadAndroidData(leaderboard.PlayerScore.rank, leaderboard.PlayerScore.formattedValue);
                }
                
            });
        }
    }

    private void LoadAndroidData(int myRank, string myScore)
    {
        if (fallbackMessage_Loading != null)
        {
            fallbackMessage_Loading.gameObject.SetActive(false);
        }

        Transform tContainer = entryContainer.transform;
        // Rows from an earlier load are destroyed before new ones are built.
        if (listOfEntries != null)
        {
            foreach (LeaderboardEntry old in listOfEntries)
            {
                Destroy(old.gameObject);
            }
        }
        listOfEntries = new List<LeaderboardEntry>();
        string _myUsername = Social.localUser.userName;

        for (int i = 0; i < _Usernames.Count; i++)
        {
            LeaderboardEntry le = Instantiate(entryPrefab).GetComponent<LeaderboardEntry>();

            // With rank 57 outside the fetched ten, rows 1 to 9 show the top players. Row 10 shows
            // the local player's name, score and rank 57 with the flag set to true.
            if (i == _Usernames.Count - 1)
            {
                if (!_InTop10)
                {
                    le.SetInfo(_myUsername, myScore, myRank, true);
                }
                else
                {
                    le.SetInfo(_Usernames[i], _Scores[i], (i + 1), ((i) == (myRank - 1)));
                }
            }
            else
            {
                // The flag is true for the row at index myRank - 1, and that row shows the
                // player's own score. With rank 3, this is the third row (i = 2).
                le.SetInfo(_Usernames[i], ((i) == (myRank - 1)) ? myScore : _Scores[i], (i + 1), ((i) == (myRank - 1)));
            }

            // Passing false keeps the prefab's local layout values under the container instead of
            // its world position.
            le.gameObject.transform.SetParent(tContainer, false);
            listOfEntries.Add(le);
        }
    }    
    #endregion
}
