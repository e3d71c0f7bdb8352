/*
 * Runs the game scene as a singleton. In Awake it places the lock button over the start button,
 * ensures one transition UI and one persistence object exist, hides the end-game counter and wires
 * this scene's popup objects into a reused or newly spawned welcome object. InitialLaunchStart
 * begins a run, BeginEndGamePhase checks the high score and starts leaderboard loading, and the
 * Restart methods play a closing animation and then reload the active scene. SetState switches
 * between normal, spicy and unicorn modes and starts or ends each mode's spawner, timer and popup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Core : MonoBehaviour
{
    public GameObject Startanim;
    public GameObject TransitionPrefab;
    public GameObject Player;
    public float FireDuration = 8;
    public float StarDuration = 8;
    public ProgressTracker endGameCounter;
    private Animator transition;
    public TrailMenu TrailMenuOBJ;
    private SpawnControl spawner;
    private PersistProg persist;
    public GameObject PersistPrefab;
    private GameState gameState;

    public PopupText instructText;
    public PopupText popupText;
    public PopupText hintText;
    public PopupText cravingText;
    public SpecialModeTimer ModeTimer;

    public NewIntroBubbles introBubbles;

    /// <summary>
    /// Set in Awake, so Instance returns the most recently awakened Core.
    /// </summary>
    private static Core instance;

    public bool Hurt;

    public bool free;

    public bool vegan;
    public string vegMod;
    /// <summary>
    /// While true, InitialLaunchStart does nothing; Lock sets it and Unlock clears it.
    /// </summary>
    public bool locked;
    private GameObject goButton;
    private GameObject lockButton;

    public bool haptic;

    public GameState CurrentGameState
    {
        get { return gameState; }
    }

    public static Core Instance
    {
        get { return instance; }
    }

    //popup panel
    public WelcomeObject welcomeObject;
    public GameObject welcomeToSpawn;
    public GameObject popUpUI;
    public GameObject PopUpUIFirstText;
    public GameObject PopUpUIReturningText;
    public GameObject PopUpUIFirstText2;
    public GameObject PopUpUIReturningText2;
    /// <summary>
    /// Static, so it keeps its value across scene reloads. Before the first loss of focus it holds
    /// DateTime's default, so the first gain of focus exceeds the 12-hour check and sets ready.
    /// </summary>
    private static System.DateTime pausedTime;

    // Use this for initialization
    void Awake()
    {
        instance = this;

        goButton = GameObject.Find("FakeStartButton");
        lockButton = GameObject.Find("LockButton");
        // The lock button sits exactly where the start button is and stays hidden until Lock shows
        // it.
        lockButton.transform.position = goButton.transform.position;
        lockButton.SetActive(false);

        InitTransition();
        InitPersist();

        endGameCounter = GameObject.Find("EndGameCounter").GetComponent<ProgressTracker>();
        endGameCounter.gameObject.SetActive(false);

        // Written on every Awake, not only on the first.
        PlayerPrefs.SetInt("FirstBiter", 1);

        // Naming the spawned object lets a later Find with this name reuse it instead of spawning
        // another.
        GameObject welcomePopup = GameObject.Find("WelcomeObject");
        if (welcomePopup == null)
        {
            welcomePopup = Instantiate(welcomeToSpawn, transform.position, Quaternion.identity);
            welcomePopup.name = "WelcomeObject";
        }
        welcomeObject = welcomePopup.GetComponent<WelcomeObject>();

        // The current scene's objects are assigned before PopUp, since a found welcome object may
        // have been created before this scene.
        welcomeObject.PopUpUI = popUpUI;
        welcomeObject.PopUpUIFirstText = PopUpUIFirstText;
        welcomeObject.PopUpUIReturningText = PopUpUIReturningText;
        welcomeObject.PopUpUIFirstText2 = PopUpUIFirstText2;
        welcomeObject.PopUpUIReturningText2 = PopUpUIReturningText2;

        welcomeObject.PopUp();
    }

    public void ClosePopUp()
    {
        popUpUI.SetActive(false);
    }

    private void OnApplicationQuit()
    {
        // Stored as the ToBinary long in text form, so reading it back needs long parsing and
        // DateTime.FromBinary.
        PlayerPrefs.SetString("CloseTime", System.DateTime.Now.ToBinary().ToString());
    }

    void OnApplicationFocus(bool hasFocus)
    {
        if (!hasFocus)
        { //application is going out
            pausedTime = System.DateTime.Now;
        }

        if (hasFocus)
        {
            if ((System.DateTime.Now - pausedTime).TotalHours > 12.0)
            {
                welcomeObject.ready = true;
            }
        }
    }

    /// <summary>
    /// Stats are loaded before the Persist object is found or created, and naming the new object
    /// "Persist" lets later scenes find it.
    /// </summary>
    void InitPersist()
    {
        BralarelSaveLoad.LoadStats();
        GameObject existing = GameObject.Find("Persist");
        if (existing == null)
        {
            persist = Instantiate(PersistPrefab, Vector3.zero, Quaternion.identity).GetComponent<PersistProg>();
            persist.gameObject.name = "Persist";
        }
        else
        {
            persist = existing.GetComponent<PersistProg>();
        }
    }

    void InitTransition()
    {
        // The transition UI is created only once; later calls just find its animator and replay
        // the Begin animation.
        if (GameObject.Find("TransitionUI") == null)
        {
            GameObject transObj = Instantiate(TransitionPrefab);
            transObj.SetActive(true);
            transObj.name = "TransitionUI";
            transition = GameObject.Find("TransitionScreen").GetComponent<Animator>();
            transition.Play("Begin");
            GameObject.Find("IconHolder").GetComponent<Animator>().Play("LoadedIcon");
        }
        else
        {
            if (transition == null)
            {
                transition = GameObject.Find("TransitionScreen").GetComponent<Animator>();
            }
            GameObject.Find("TransitionScreen").GetComponent<Animator>().Play("Begin");
            GameObject.Find("IconHolder").GetComponent<Animator>().Play("LoadedIcon");
        }
    }

    public void VeganMaker()
    {
        vegan = true;
        string[] mods = LocalizationManager.Instance.vegMods;
        // Random.Range with integers excludes the upper bound, so any index from 0 to Length - 1
        // can be picked.
        vegMod = mods[Random.Range(0, mods.Length)];
        introBubbles.VeganMaker(vegMod);
        // The chosen modifier is also copied to the RoundStats on the scoreboard object.
        ScoreBoard.Instance.gameObject.GetComponent<RoundStats>().vegMod = vegMod;
    }

    public void VeganOff()
    {
        vegan = false;
        vegMod = string.Empty;
    }

    public void ForceHapticsOff()
    {
        SettingsMenu menu = GameObject.Find("SettingsMenu").GetComponent<SettingsMenu>();
        menu.HapticDisable();
    }

    /// <summary>
    /// The hero sleeps, and InitialLaunchStart is ignored until Unlock.
    /// </summary>
    public void Lock()
    {
        locked = true;
        Player.GetComponent<Hero>().Sleep();
        lockButton.SetActive(true);
    }

    public void Unlock()
    {
        Player.GetComponent<Hero>().Wake();
        lockButton.SetActive(false);
        locked = false;
    }

    public void InitialLaunchStart()
    {
        if (!locked)
        {
            Destroy(GameObject.Find("InputDetection_MenuMode"));

            // A stored Vegan value of 1 turns on the vegan modifier for this run.
            int veganSetting = PlayerPrefs.GetInt("Vegan", 0);
            if (veganSetting == 1)
            {
                VeganMaker();
            }

            Startanim.GetComponent<Animator>().Play("Start");

            introBubbles.Quiet();
            GameObject rightSkinsBut = GameObject.Find("RightSkinButton");
            rightSkinsBut.GetComponent<Button>().enabled = false;
            rightSkinsBut.GetComponent<Animator>().Play("Off");

            GameObject leftSkinsBut = GameObject.Find("LeftSkinButton");
            leftSkinsBut.GetComponent<Button>().enabled = false;
            leftSkinsBut.GetComponent<Animator>().Play("Off");

            GameObject.Find("FakeStartButton").GetComponent<Animator>().Play("Off");

            GameObject transitionUI = GameObject.Find("TransitionUI");
            transition = transitionUI.transform.GetChild(0).GetComponent<Animator>();

            transition.Play("TitleClear");
            // The start animation object is destroyed 3.3 seconds later, which gives its animation
            // time to play.
            Destroy(Startanim, 3.3f);
            Invoke("InitLaunch", 0f);
            Bralarel_AudioManager.PlaySoundClip("LongFart");

            Camera.main.gameObject.SendMessage("StartZoom"); //it completely ignores if the component is disabled
        }  
    }

    void InitLaunch()
    {
        Player.GetComponent<Hero>().InitLaunch();
    }

    public void BeginEndGamePhase()
    {
        if(PlayerPrefs.GetInt("FirstRun", 0) == 1)
        {
            //20% chance to ask for review on subsequent runs
            int decision = UnityEngine.Random.Range(1, 6);
            // Range(1, 6) returns 1 to 5, so matching 3 happens once in five.
            if(decision == 3)
            {
                NativeReviewRequest.RequestReview();
            }
        }

        // Set after the check, so a review is never requested on the first run that reaches the
        // end.
        PlayerPrefs.SetInt("FirstRun", 1);

        Bralarel_AudioManager.BonusMusicTrack("IntroTrack");
        PersistProg.Instance.CheckHighScore();
        endGameCounter.Final();
        // Leaderboard loading goes through NewLBs.Instance, which must already exist.
        NewLBs.Instance.StartLeaderboardLoading();
    }

    public void Restart()
    {
        GameObject transitionUI = GameObject.Find("TransitionUI");
        Bralarel_AudioManager.BonusMusicTrack("IntroTrack");
        transition = transitionUI.transform.GetChild(0).GetComponent<Animator>();
        transition.Play("End");
        // The half-second wait lets the End animation play before the scene reloads;
        // RestartWithStats waits 2 seconds after resetting the stats.
        StartCoroutine(FunctionHelper.WaitAndDo(.5f, () =>
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }));
    }

    public void RestartWithStats()
    {
        BralarelSaveLoad.ResetStats();

        GameObject transitionUI = GameObject.Find("TransitionUI");
        Bralarel_AudioManager.BonusMusicTrack("IntroTrack");
        transition = transitionUI.transform.GetChild(0).GetComponent<Animator>();
        transition.Play("End");
        StartCoroutine(FunctionHelper.WaitAndDo(2.0f, () =>
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }));
    }

    public void Stun(float dur)
    {
        ModeTimer.Stunned(dur, new Color(0.4f, 0.4f, 0.8f));
    }

    /// <summary>
    /// Only the NormalMode case ends the effects of the mode being left: the star spawning and the
    /// hero's star for unicorn mode, and the hero's spicy state for spicy mode. Entering spicy or
    /// unicorn mode starts that mode's spawner, starts the timer with its duration and color, and
    /// shows a localized popup.
    /// </summary>
    public void SetState(GameState newState)
    {
        switch (newState)
        {
            case GameState.NormalMode:
                if (gameState == GameState.UnicornMode)
                {
                    SpawnControl.Instance.StarOff();
                    Player.GetComponent<Hero>().StarEnd();
                }

                if (gameState == GameState.SpicyMode)
                {
                    Player.GetComponent<Hero>().SpicyEnd();
                }
                break;
            case GameState.SpicyMode:
                BralarelAnalyticTracker.EatenSpicy();
                SpawnControl.Instance.SpicyOn();
                ModeTimer.ChangeMode(FireDuration, new Color(0.952f, 0.447f, 0.282f));
                Instance.popupText.SetTextAndPlay(LocalizationManager.Instance.keys[26], "fire");
                break;
            case GameState.UnicornMode:
                BralarelAnalyticTracker.EatenSweet();
                SpawnControl.Instance.StarOn();
                ModeTimer.ChangeMode(StarDuration, new Color(0.443f, 0.925f, 1.0f));
                Instance.popupText.SetTextAndPlay(LocalizationManager.Instance.keys[27], "sweet");
                break;
            default:
                break;
        }

        // Assigned after the switch so the NormalMode case can still read the previous state.
        gameState = newState;
    }
}
