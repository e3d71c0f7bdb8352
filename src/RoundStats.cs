using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the end-of-round summary: the food eaten most this round, plus one random gain from stats
/// 0-3 and one from 4 onward.
/// </summary>
public class RoundStats : MonoBehaviour {

    //text references
    public Text stat1info;
    public Text stat2title;
    public Text stat2info;
    public Text stat3title;
    public Text stat3info;

    //for logic
    private int stars;
    private int highest;
    private string highestName;
    private bool highestVeg;
    public int[] stats;
    private int[] statsEnd;

    private int poopsI;
    private int starI;
    private int monsterI;
    private int spicyI;
    private int astsmashI;
    private int evadeI;
    private int stuckI;
    private int craveI;

    public int[] initCounts;
    public int[] counts;
    private string[] statNames = {"Miles Travelled: ", "Stars Eaten: ", "Spicy Blasts: ", "Asteroids Smashed: ", "Monsters Evaded: ", "Times Stuck: ", "Cravings Achieved: ", "Poops Made: " };

    public Sprite[] foodSprites;
    public Image foodToShow;

    public string vegMod;

    public int foodsLocKey = 7; //key in the localized text file to pull text for food names

    public string[] foods = { "Hotdog", "Chicken", "Burger", "Pizza", "Sandwich", "Bacon", "Egg", "Muffin", "Pancake", "Waffle", "Toast", "CinnamonBun", "Carrot", "Broccoli", "Tomato", "Eggplant", "Radish", "Corn", "Lettuce", "Strawberry", "Banana", "Apple", "Orange", "Pineapple", "Watermelon", "Cherry", "Cheese", "Fish", "Ham", "Steak", "Sushi", "Taco", "Pie", "Cake", "Cookie", "IceCream", "Cupcake", "Donut" };

    public int statsLocKey = 8; //key in the localized text file to pull text for stats names

    // Use this for initialization
    void Start () {

        //pull in the language strings
        statNames = LocalizationManager.Instance.statNames;
        
        //count player food consb
        for (int i = 0; i < foods.Length; i++)
        {
            // Start-of-round baseline per food. initCounts must be at least as long as foods.
            initCounts[i] = PlayerPrefs.GetInt(foods[i], 0);
        }

        // Order must match statNames and the array in EndGameStats. Distance is scaled down, e.g.
        // 12345 stored becomes 123.
        stats = new int[]
        {
            Mathf.RoundToInt(PlayerPrefs.GetFloat("distance", 0) * .01f),
            PlayerPrefs.GetInt("star", 0),
            PlayerPrefs.GetInt("spicy", 0),
            PersistProg.SmashCount,
            PlayerPrefs.GetInt("evade", 0),
            PlayerPrefs.GetInt("stuck", 0),
            PersistProg.CraveCount,
            PlayerPrefs.GetInt("poops", 0)
        };
    }
    
    // Update is called once per frame
    void Update () {
	
	}

    public void UpdateRound(string s, int i)
    {
        s = s + i;
    }

    public void UpdateRoundFood(int f)
    {
        // Round count is saved total minus baseline, e.g. 14 saved minus 9 at start gives 5.
        counts[f] = PlayerPrefs.GetInt(foods[f], 0) - initCounts[f];

        // Strict greater-than: on a tie the food that got there first keeps the spot.
        if (counts[f] > highest)
        {
            //show the sprite that represents the food
            highest = counts[f];
            // Foods in this list set highestVeg, which makes EndGameStats put vegMod before the
            // name.
            if (foods[f] == "Hotdog" || foods[f] == "Chicken" || foods[f] == "Burger" || foods[f] == "Pizza" || foods[f] == "Sandwich" || foods[f] == "Bacon" || foods[f] == "Egg" || foods[f] == "Cheese" || foods[f] == "Fish" || foods[f] == "Ham" || foods[f] == "Steak" || foods[f] == "Sushi" || foods[f] == "Taco" || foods[f] == "IceCream")
            {
                highestVeg = true;
            }
            else
            {
                highestVeg = false;
            }
            //display food name
            highestName = LocalizationManager.Instance.foodName[f];
            //display food sprite
            foodToShow.sprite = foodSprites[f];
        }
   }

    private void SecondStat()
    {
        // Integer Random.Range excludes the upper bound, so this picks index 0 to 3.
        int st = Random.Range(0, 4);
        // No gain for this stat: the next stat of the group that rose is shown instead, or the drawn
        // one when none rose.
        for (int i = 0; i < 4 && statsEnd[st] - stats[st] <= 0; i++) st = (st + 1) % 4;
        int amt = statsEnd[st] - stats[st];
        stat2title.text = statNames[st] + ": <color=#ffed35ff>" + amt.ToString("F0") + "</color>";

    }

    private void ThirdStat()
    {
        // Picks from index 4 to the last stat.
        int st = Random.Range(4, stats.Length);
        for (int i = 4; i < stats.Length && statsEnd[st] - stats[st] <= 0; i++) st = 4 + (st - 3) % (stats.Length - 4);
        int amt = statsEnd[st] - stats[st];
        stat3title.text = statNames[st] + ": <color=#ffed35ff>" + amt.ToString("F0") + "</color>";
    }

    public void EndGameStats()
    {
        //now for "1 stat" get the values for stats
        statsEnd = new int[]
        {
            Mathf.RoundToInt(PlayerPrefs.GetFloat("distance", 0) * .01f),
            PlayerPrefs.GetInt("star", 0),
            PlayerPrefs.GetInt("spicy", 0),
            PersistProg.SmashCount,
            PlayerPrefs.GetInt("evade", 0),
            PlayerPrefs.GetInt("stuck", 0),
            PersistProg.CraveCount,
            PlayerPrefs.GetInt("poops", 0)
        };

        // SecondStat and ThirdStat read statsEnd, so it must be set before they run.

        //get xtra stats from other stats
        Invoke("SecondStat", 0);
        Invoke("ThirdStat", 0);

        if(highestName == "CinnamonBun")
        {
            highestName = "Cinnamon Bun";
        }
        if (highestName == "IceCream")
        {
            highestName = "Ice Cream";
        }
        if (highestVeg)
        {
            stat1info.text = vegMod + highestName + "!";
        }
        else
        {
            stat1info.text = highestName + "!";
        }
   }
}
