/*
 * Drives a speech bubble: a greeting two seconds after Start, then random lines mixing gameplay
 * statistics read from PlayerPrefs and PersistProg with localized hints, each shown for four
 * seconds. While speaking is true, Update stretches a LineRenderer between two mount objects; the
 * line widens 0.12 seconds after a line appears and is zeroed when the bubble shuts. OkTalk
 * schedules the next Talk, and ShutIt, SafetyShutIt and Quiet hide the bubble, each cancelling
 * every pending Invoke on this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewIntroBubbles : MonoBehaviour
{

    public Text speechText;
    string message;
    Animator anim;
    public bool speaking;
    GameObject mountPoint;
    GameObject eggMountPoint;
    SpriteRenderer truck;
    public LineRenderer speechLine;
    public GameObject textLineMount;
    public GameObject textLineMount2;
    string vegMod = string.Empty;
    
    void Start()
    {
        // Both mounts are looked up by name; Start fails if speechMount is missing, and
        // OtherMessage needs EggMount.
        mountPoint = GameObject.Find("speechMount");
        eggMountPoint = GameObject.Find("EggMount");
        
        transform.position = mountPoint.transform.position;
        anim = this.gameObject.GetComponent<Animator>();
        // Random.Range(2f, 2f) always yields 2, so the greeting comes after two seconds.
        Invoke("FirstLine", Random.Range(2f, 2f));
    }

    void Update()
    {
        if (speaking)
        {
            // The start point sits 10 units left of textLineMount along x; the end tracks
            // textLineMount2 every frame.
            Vector3 newDistPos = new Vector3(textLineMount.transform.position.x -10, textLineMount.transform.position.y, textLineMount.transform.position.z);
            speechLine.SetPosition(0, newDistPos);
            speechLine.SetPosition(1, textLineMount2.transform.position);
        }
    }

    public void VeganMaker(string s)
    {

        // Prefix put in front of the food names listed in Talk when they are shown; counts are read
        // under the plain food names.
        vegMod = s;


    }

    public void OkTalk()
    {

        // Cancelling first keeps only one Talk pending however often OkTalk is called.
        CancelInvoke("Talk");
        Invoke("Talk", Random.Range(3f, 9f));

    }


    public void Talk()
    {
        // Clears every pending Invoke, including a ShutIt from the previous line, so the new
        // four-second timer starts fresh.
        CancelInvoke();

        string[] foodArray = new string[] {
            "Hotdog", "Chicken", "Burger", "Pizza", "Sandwich", "Bacon", "Egg", "Muffin", "Pancake", "Waffle", "Toast", "CinnamonBun",
            "Carrot", "Broccoli", "Tomato", "Eggplant", "Radish", "Corn", "Lettuce", "Strawberry", "Banana", "Apple", "Orange", "Pineapple", "Watermelon", "Cherry",
            "Cheese", "Fish", "Ham", "Steak", "Sushi", "Taco", "Pie", "Cake", "Cookie", "IceCream", "Cupcake", "Donut"
        };


        string[] middleFoodArray = new string[] {
            "s", "s", "s", "s", "es", " strips", "s", "s", "s", "s", " slices", "s",
            "s", " stalks", "es", "s", "es", " cobs", " heads", "s", "s", "s", "s", "s", "s", "s","s",
            string.Empty, "s", "s", " rolls", "s", "s", "s", "s", " cones", "s", "s"
        };

        string[] chatterArray = new string[] {
            string.Empty, string.Empty, string.Empty, "Cowabunga!", string.Empty, "I'm such a hipster!", "Rise and Shine!", string.Empty, string.Empty, string.Empty, "My life is so exciting.", "I'm a sticky mess.",
            "I can see through time.", string.Empty, string.Empty, string.Empty, "Could have used some dressing.", "It's all stuck in my teeth.", string.Empty, string.Empty, "Oook-Oook!", "That'll keep the doctor away!", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Brain food!", "Oink oink!", "Yeeehawww!", "Most of it was fresh.", "Spicy!", string.Empty, "And it's not even my birthday!", string.Empty, "GAH! Brain freeze!", string.Empty, string.Empty
        };

        // middleFoodArray and chatterArray are read at this same index.
        int foodIndex = Random.Range(0, foodArray.Length); //save this for index of message to use
        string foodStart = foodArray[foodIndex];
        // Two-word foods get a space for display only; the PlayerPrefs key below still uses
        // foodArray's spelling.
        if (foodStart == "CinnamonBun")
        {
            foodStart = "Cinnamon Bun";
        }
        if (foodStart == "IceCream")
        {
            foodStart = "Ice Cream";
        }

        // These indices are Hotdog through Egg (0–6), Cheese through Taco (26–31) and IceCream
        // (35); only they get the vegMod prefix, added after the spacing fix, so "Ice Cream"
        // becomes vegMod + "Ice Cream".
        if (foodIndex == 0 || foodIndex == 1 || foodIndex == 2 || foodIndex == 3 || foodIndex == 4 || foodIndex == 5 || foodIndex == 6 || foodIndex == 26 || foodIndex == 27 || foodIndex == 28 || foodIndex == 29 || foodIndex == 30 || foodIndex == 31 || foodIndex == 35)
        {
            foodStart = vegMod + foodStart;
        }


        // Get all our stats
        int[] totalsArray = new int[] {
            // Items eaten
            Mathf.RoundToInt(PlayerPrefs.GetFloat("distance", 0)), PlayerPrefs.GetInt("poops", 0), PlayerPrefs.GetInt("star", 0), PlayerPrefs.GetInt("monster", 0),
            PlayerPrefs.GetInt("spicy", 0), PersistProg.SmashCount,
            // Special events
            PlayerPrefs.GetInt("astbounce", 0), PlayerPrefs.GetInt("evade", 0), PersistProg.ZapCount, PlayerPrefs.GetInt("stuck", 0), PlayerPrefs.GetInt("plays", 0), PersistProg.CraveCount
        };

        int statCount = 0;
        int statIndex = 0;
        // Rolls 0–9: 5–9 (half the time) quote the chosen food's own count, 0–4 quote one of the
        // twelve totals.
        int statRoll = Random.Range(0, 10);

        if (statRoll > 4)
        {
            statCount = PlayerPrefs.GetInt(foodArray[foodIndex], 0);
        }
        else
        {
            // statIndex picks the same line in bigStatsArray, so both arrays must keep the same
            // order.
            statIndex = Random.Range(0, totalsArray.Length);
            statCount = totalsArray[statIndex];
        }


        string[] bigStatsArray = new string[] {
            // Items eaten
            "I've flown " + (statCount * .01f).ToString("F0") + " miles!", "I've spread " + statCount + " poops across the galaxy! Sorry for the smell.", "I've devoured " + statCount + " stars in the sugar dimension. Know a good dentist?", "I've been eaten by " + statCount + " monsters. I blame you.", "I've eaten " + statCount + " spicy foods. It still burns.", "I've smashed through " + statCount + " asteroids and got the scars to prove it.",
            // Special events
            "I've bounced off " + statCount + " asteroids. Ow.", "I've evaded " + statCount + " monsters like a total ninja!", "I've been zapped " + statCount + " times. Not a fan.", "I've gotten 'stuck' " + statCount + " times. I can't wash the smell out.", "You ready for trip number " + statCount + "?", "I've fulfilled " + statCount + " cravings! Delicious!"
        };

        // One of four phrasings built from the count, the food name and its ending from
        // middleFoodArray; only the first adds chatter.
        string[] bigSpecificArray = new string[] {
            "I've eaten " + statCount + " " + foodStart + middleFoodArray[foodIndex] + "! " + chatterArray[foodIndex], statCount + " " + foodStart + middleFoodArray[foodIndex] + " and counting!", "I've eaten " + statCount + " " + foodStart + middleFoodArray[foodIndex] + "!", "No more " + foodStart + middleFoodArray[foodIndex] + ", please! I've eaten " + statCount + "!"
        };

        string[] tempArray = new string[] {
            "Any food I eat during spicy mode is worth double points!", "Flying into poop can sometimes be a good escape plan. For reals", "Eating three matching foods will give a triple bonus boost!", "Eat three matching stars for a mega-triple bonus!", "I'm starving! Let's go!", "Hit the GO button and let's eat!", "Hey! Hold the GO button and I spin slower!\nTry it out next time!"
        };

        string[] hintsArray = LocalizationManager.Instance.frontHints;

        // A zero count, or any system language other than English, falls back to a random hint, so
        // non-English players only see hints here.
        if (statCount == 0 || Application.systemLanguage != SystemLanguage.English)
        {
            message = hintsArray[Random.Range(0, hintsArray.Length)];
        }
        else
        {
            if (statRoll > 4)
            {
                message = bigSpecificArray[Random.Range(0, bigSpecificArray.Length)];
            }
            else
            {
                // Uses statIndex rather than a new roll, so the sentence matches the total chosen
                // above.
                message = bigStatsArray[statIndex];
            }
        }

        speaking = true;
        // Widens the line after 0.12 seconds only if still speaking, so a bubble shut within that
        // time keeps its line hidden.
        StartCoroutine(FunctionHelper.WaitAndDo(0.12f, () => { if (speaking) speechLine.widthMultiplier = 3; }));
        Bralarel_AudioManager.PlayVoxClip("Chomp3");
        speechText.text = message;
        anim.Play("PopUp");
        // Hides the bubble after four seconds unless a later Talk or shutdown cancels it first.
        Invoke("ShutIt", 4);
    }

    void FirstLine()
    {
        CancelInvoke();
        speaking = true;
        // Needs frontHints to hold at least six entries.
        message = LocalizationManager.Instance.greeting + "\n" + LocalizationManager.Instance.frontHints[5];
        StartCoroutine(FunctionHelper.WaitAndDo(0.12f, () => { if (speaking) speechLine.widthMultiplier = 3; }));
        Bralarel_AudioManager.PlayVoxClip("Chomp3");
        speechText.text = message;
        anim.Play("PopUp");
        Invoke("ShutIt", 4);
    }

    public void OtherMessage(string speech)
    {
        // Moves the bubble to EggMount; no later method returns it to speechMount.
        transform.position = eggMountPoint.transform.position;
        Bralarel_AudioManager.PlayVoxClip("Chomp3");
        speechText.text = speech;
        anim.Play("PopUp");
        // Earlier invokes are not cancelled, so a ShutIt still pending from Talk can hide this
        // message before ShutItOther runs at five seconds.
        Invoke("ShutItOther", 5);
    }

    public void ShutItOther()
    {
        // Unlike ShutIt, leaves the line width as it was.
        CancelInvoke();
        speaking = false;
        anim.Play("PopDown");
        speechText.text = string.Empty;
    }

    public void ShutIt()
    {
        CancelInvoke();
        this.speechLine.widthMultiplier = 0;
        speaking = false;
        anim.Play("PopDown");
        speechText.text = string.Empty;
    }

    public void SafetyShutIt()
    {
        CancelInvoke();
        this.speechLine.widthMultiplier = 0;
        speaking = false;
        // Same as ShutIt but plays IntroBubbleDownIdle in place of the PopDown animation.
        anim.Play("IntroBubbleDownIdle");
        speechText.text = string.Empty;
    }

    public void Quiet()
    {
        // Pending invokes are always cancelled, but the bubble is only hidden if it is speaking
        // and Start has already set anim.
        CancelInvoke();
        if (speaking && anim != null)
        {
            speaking = false;
            anim.Play("PopDown");
            this.speechLine.widthMultiplier = 0;
            speechText.text = string.Empty;
        }
    }

}
