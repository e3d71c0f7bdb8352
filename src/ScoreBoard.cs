/*
 * Keeps the round's score and drives score-based events from it. The food-typed AddPointsToScore
 * is the main path: it applies triple-food and spicy scoring, adds the result to the score and a
 * separate crave counter, starts a crave through CraveTracker once that counter reaches
 * ScoreToStartCrave, and slides the background when the score passes the current warp amount.
 * CraveTracker reports each end through EndCrave.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBoard : MonoBehaviour
{
    int score = 0;
    /// <summary>
    /// Score gained from food since the last crave ended; compared with ScoreToStartCrave.
    /// </summary>
    int craveInt;
    int warpInt;
    public Text ScoreText;
    public Text CoinText;
    Animator animator;
    public Text pointsToAddText;
    Animator TextAnimator;
    CraveTracker craveTracker;
    bool craveActive;
    /// <summary>
    /// Craves completed this round; passed to CraveStart so each crave needs more food.
    /// </summary>
    int cravesAchieved;
    public int ScoreToStartCrave = 300;
    public float ScoreToStartCraveMultiplier = 2f;
    public static ScoreBoard Instance;
    Hero hero;
    public GameObject[] worlds;
    /// <summary>
    /// Score thresholds for each background change; entries after the current one are turned into
    /// offsets from the score at the previous warp.
    /// </summary>
    public int[] warpAmounts;
    int tripleFoodCount;
    public int tripleFoodReward = 10;
    int worldInt;
    RoundStats rStats;
    public int coinsThisRound;
    FoodTypes lastFoodItem = FoodTypes.None;
    FoodTypes craveFoodType = FoodTypes.None;
    public SpecialModeTimer ModeTimer;
    string craveMessage;
    public int Score { get { return score; } }
    // Use this for initialization
    void Start()
    {
        Instance = this;
        animator = GetComponent<Animator>();
        ScoreText.text = "0";
        CoinText.text = PersistProg.CoinCount.ToString();
        craveTracker = FindObjectOfType<CraveTracker>();
        hero = GameObject.Find("Hero").GetComponent<Hero>();
        rStats = gameObject.GetComponent<RoundStats>();
        ModeTimer = GameObject.Find("SpecialModeTimer").GetComponent<SpecialModeTimer>();


    }
   

    public void ShowMe()
    {
        animator.Play("Start");
        craveMessage = LocalizationManager.Instance.keys[38];
    }
    public void HideMe()
    {
        animator.Play("Leave");
    }

    /// <summary>
    /// Plain score add for rewards: unlike the food overload it does not feed the crave counter,
    /// triple tracking or warps.
    /// </summary>
    public void AddPointsToScore(int scoreToAdd)
    {
        pointsToAddText.text = scoreToAdd + "!";
        score += scoreToAdd;

        pointsToAddText.transform.parent.GetComponent<Animator>().Play("ScoreAdded", -1, 0.0f);
        StartCoroutine(FunctionHelper.WaitAndDo(.3f, () =>
        {
            ScoreText.text = score.ToString();
        }));

    }

    /// <summary>
    /// Adds exactly one coin and saves the file on every call.
    /// </summary>
    public void AddCoins(int coinAmt)
    {
        PersistProg.CoinCount++;
        SerializeSaveLoad.Instance.SaveData();
        CoinText.text = PersistProg.CoinCount.ToString();


        coinsThisRound++;
    }

    public void AddPointsToScore(int scoreToAdd, FoodTypes foodType)
    {
        //food count
        PlayerPrefs.SetInt(foodType.ToString(), PlayerPrefs.GetInt(foodType.ToString(), 0) + 1);
        // Every food is counted in PlayerPrefs by type name; round stats skip UnicornMode.
        if(Core.Instance.CurrentGameState != GameState.UnicornMode)
        {
            rStats.UpdateRoundFood((int)foodType);
        }
        

        // Zero or negative scores stop here, after counting the food, so they affect no crave,
        // sound, streak or warp.
        if (scoreToAdd <= 0)
            return;

		int tempScoreToAdd = 0;

		//Crave Parsing
        if (craveActive == false &&
            craveInt >= ScoreToStartCrave &&
            Core.Instance.CurrentGameState == GameState.NormalMode && !Core.Instance.free)
        {
            if(BralarelSaveLoad.LoadBool("CraveTutorial"))
            {

            }
            // The triggering food is still scored below but, because of the else, does not count
            // toward the new crave.
            craveActive = true;
            Core.Instance.popupText.Mute();

            GalaxyChooser environment = GameObject.Find("Enviroment").GetComponent<GalaxyChooser>();
            // The crave food is a random entry of the environment's foods list, used both as index
            // and as FoodTypes value.
            int foodIndex = environment.foods[Random.Range(0, environment.foods.Length)];
            craveFoodType = (FoodTypes)foodIndex;
            craveTracker.CraveStart(cravesAchieved, foodIndex);
        }
        else if (craveActive && foodType == craveFoodType)
        {
            // The crave message replaces the points text 0.25 s later, after the score animation
            // started below.
            craveTracker.AddToCrave(1);
            StartCoroutine(FunctionHelper.WaitAndDo(.25f, () =>
            {
                pointsToAddText.text = craveMessage;

                pointsToAddText.transform.parent.GetComponent<Animator>().Play("ScoreAdded", -1, 0);
            }));
        }

        if (foodType == craveFoodType)
        {
            if(craveActive)
            {
                hero.EatCraveSound();
            }
            else
            {
                hero.EatSound();
            }
        }
        else
        {
            hero.EatSound();
        }
        //Triple food parsing

        if (lastFoodItem == foodType)
        {
            // Three apples in a row give counts 1, 2, 3; the third resets to 0 and earns the fixed
            // bonus instead of its own score, so the next bonus needs three more.
            tripleFoodCount++;
            if (tripleFoodCount >= 3)
            {
                tripleFoodCount = 0;
                string tempFood = LocalizationManager.Instance.foodName[(int)foodType];
                string addString = string.Empty;
                if(Core.Instance.vegan)
                {
                    if(tempFood == "Hotdog" || tempFood == "Chicken" ||
                        tempFood == "Burger" || tempFood == "Pizza" ||
                        tempFood == "Sandwich" || tempFood == "Bacon" ||
                        tempFood == "Egg" || tempFood == "Cheese" ||
                        tempFood == "Fish" || tempFood == "Ham" ||
                        tempFood == "Steak" || tempFood == "Sushi" ||
                        tempFood == "Taco" || tempFood == "Ice Cream")
                    {
                        addString = Core.Instance.vegMod;
                    }
                }
                

                if(foodType == FoodTypes.StarBlue ||
                    foodType == FoodTypes.StarPink ||
                    foodType == FoodTypes.StarOrange ||
                    foodType == FoodTypes.StarGreen)
                {
                    // Star foods earn 50 on a triple, every other food 10; spicy doubling does not
                    // apply to the bonus.
                    tempScoreToAdd = 50;
                    Core.Instance.popupText.SetTextAndPlay(addString + tempFood + " x3 " + LocalizationManager.Instance.keys[6] + "! +" + tempScoreToAdd.ToString("F0"), "sweet");
                }
                else
                {
                    tempScoreToAdd = 10;
                    Core.Instance.popupText.SetTextAndPlay(addString + tempFood + " x3 " + LocalizationManager.Instance.keys[6] + "! +" + tempScoreToAdd.ToString("F0"), "normal");
                }
            }
            else
            {
				// Outside a triple, SpicyMode doubles the food's score, e.g. 30 becomes 60.
				tempScoreToAdd = scoreToAdd;
				if (Core.Instance.CurrentGameState == GameState.SpicyMode)
				{
					tempScoreToAdd = scoreToAdd * 2;
				}
            }
        }
        else
        {
			tempScoreToAdd = scoreToAdd;
            tripleFoodCount = 1;
			if (Core.Instance.CurrentGameState == GameState.SpicyMode)
			{
				tempScoreToAdd = scoreToAdd * 2;
			}
			
		}

        lastFoodItem = foodType;


        pointsToAddText.text = tempScoreToAdd + "!";
        score += tempScoreToAdd;
        // Both the score and the crave counter grow by the final amount, bonus or doubled value
        // included.
        craveInt += tempScoreToAdd;

        pointsToAddText.transform.parent.GetComponent<Animator>().Play("ScoreAdded", -1, 0.0f);
        StartCoroutine(FunctionHelper.WaitAndDo(.3f, () =>
        {
            ScoreText.text = score.ToString();
        }));

        // With warpAmounts {500, 1000}, passing 500 at score 520 slides to background 0 and sets
        // the next target to 1520, so it needs 1000 more points.
        if (worldInt < warpAmounts.Length && score > warpAmounts[worldInt])
        {
            GameObject.Find("BGchanger").GetComponent<BGChanger>().Slide(worldInt);
            worldInt++;
            if (worldInt < warpAmounts.Length)
            {
                warpAmounts[worldInt] += score;
            }
        }

    }

    public void BonusPoints(int scoreToAdd)
    {
        pointsToAddText.text = scoreToAdd + "!";
        score += scoreToAdd;

        pointsToAddText.transform.parent.GetComponent<Animator>().Play("ScoreAdded", -1, 0.0f);
        StartCoroutine(FunctionHelper.WaitAndDo(.3f, () =>
        {
            ScoreText.text = score.ToString();
        }));

    }

    public void EndCrave()
    {
        craveInt = 0;
        craveActive = false;
        cravesAchieved++;

        // With the defaults 300 and 2, later craves need 600, then 1200 points of food.
        ScoreToStartCrave = Mathf.RoundToInt(ScoreToStartCraveMultiplier * ScoreToStartCrave);

    }

}
