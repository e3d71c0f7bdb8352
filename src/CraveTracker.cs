/*
 * Runs one food-craving challenge for ScoreBoard. CraveStart swaps the environment to the chosen
 * food, shows its name and icon and sets the target count. Each matching food then arrives through
 * AddToCrave, which fills the bar and calls CraveEnd once the count reaches the target. CraveEnd
 * restores the environment, awards CraveReward and calls ScoreBoard.EndCrave so the scoreboard can
 * start another crave.
 */
using UnityEngine;
using UnityEngine.UI;

public class CraveTracker : MonoBehaviour
{
    //Inspector
    public float FoodNeededToAchieveCrave = 8;
  
    /// <summary>
    /// Added once for each crave already completed, so every crave needs a little more food than
    /// the one before.
    /// </summary>
    public float FoodNeededToAchieveCraveIncrement = 1;
    public int CraveReward = 100;
    public Image FillUpBar;
    public Image BarBG;
    public Text CraveText;
    public Text CraveCountText;
    public Image CraveIconBar;
    public Sprite[] Accents;
    

    public Animator craveAnim;
    public Image CraveBigIcon;

    private float currentCount;
    private float foodCountNeeded;

    private GalaxyChooser galaxyCheck;
    private Hero hero;


    public void Start()
    {

        galaxyCheck = GameObject.Find("Enviroment").GetComponent<GalaxyChooser>();

        FillUpBar.fillAmount = 0;
        CraveText.gameObject.SetActive(false);
        BarBG.gameObject.SetActive(false);
        hero = GameObject.Find("Hero").GetComponent<Hero>();
    }

    public void CraveStart(float cravesAchieved, int foodIndex)
    {    
        galaxyCheck.Swap(foodIndex);

        Core.Instance.cravingText.SetTextAndPlay(string.Empty, "normal");
        // The popup stays muted for three seconds, until the delayed Unmute at the end of this
        // method.
        Core.Instance.popupText.Mute();        
        craveAnim.Play("Go");
        FillUpBar.fillAmount = 0;


        string addString = string.Empty;
        if(Core.Instance.vegan)
        {
            if(foodIndex == 0 || foodIndex == 1 || foodIndex == 2 || foodIndex == 3 ||
                foodIndex == 4 || foodIndex == 5 || foodIndex == 6 || foodIndex == 26 ||
                foodIndex == 27 || foodIndex == 28 || foodIndex == 29 || foodIndex == 30 ||
                foodIndex == 31 || foodIndex == 35)
            {
                addString = Core.Instance.vegMod;
            }
        }
        
            

        CraveText.text = addString + LocalizationManager.Instance.foodName[foodIndex] + "!";
        Bralarel_AudioManager.PlaySoundClip("CravingStart");
        CraveText.gameObject.SetActive(true);
        BarBG.gameObject.SetActive(true);

        CraveIconBar.sprite = Accents[foodIndex];
        CraveBigIcon.sprite = Accents[foodIndex];

    

        // With the defaults 8 and 1, the first crave (cravesAchieved 0) needs 8 foods and the
        // third needs 10.
        foodCountNeeded = FoodNeededToAchieveCrave + (FoodNeededToAchieveCraveIncrement * (cravesAchieved));

        CraveCountText.text = currentCount.ToString("F0") + "/" + foodCountNeeded.ToString("F0");


        StartCoroutine(FunctionHelper.WaitAndDo(3f, () =>
        {
            Core.Instance.popupText.Unmute();
        }));
    }

    public void AddToCrave(float value)
    {
        currentCount += value;

        FillUpBar.fillAmount = currentCount / foodCountNeeded;
        CraveCountText.text = currentCount.ToString("F0") + "/" + foodCountNeeded.ToString("F0");

        if (currentCount >= foodCountNeeded)
        {
            CraveEnd();
        }
    }

    public void CraveEnd()
    {
        PersistProg.CraveCount++;

        galaxyCheck.SwapBack();
        // The count is reset here rather than in CraveStart, which relies on it to show 0 of the
        // new target.
        currentCount = 0;
        craveAnim.Play("Stop");
        hero.TurnOnEffect("CravingGot");
        Bralarel_AudioManager.PlaySoundClip("CravingStart");


        StartCoroutine(FunctionHelper.WaitAndDo(2.5f, () =>
        {
            CraveText.text = string.Empty;
            CraveText.gameObject.SetActive(false);
            BarBG.gameObject.SetActive(false);
            FillUpBar.fillAmount = 0;

        }));

        //Draw WOW popup
        string wowMessage = LocalizationManager.Instance.keys[39] + "\n" + "+" + CraveReward.ToString("F0") + "!";
        Core.Instance.popupText.SetTextAndPlay(wowMessage, "normal");        

        // The reward goes through the plain AddPointsToScore, so it does not count toward the next
        // crave's threshold; EndCrave then clears the scoreboard's crave state.
        ScoreBoard.Instance.AddPointsToScore(CraveReward);
        ScoreBoard.Instance.EndCrave();
    }
}
