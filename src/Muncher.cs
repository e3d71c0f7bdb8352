/*
 * Builds short status messages for the player character from randomly chosen phrase templates with
 * the eaten food's name spliced in, and pauses and resumes play. Each tweet method picks one line
 * into newtweet and mostly sets fields[0] white for ordinary lines or red for spoiled, spicy,
 * sweet and death lines before handing off to Tweet with a "key" or "nonkey" flag. The death
 * methods clear alive instead, which stops Pause from acting afterwards. Start must run before
 * FoodTweet, since it fills the qualities and reviews arrays that method reads.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class Muncher : MonoBehaviour
{
    private string food = "h";
    public Text[] fields;
    string newtweet;
    Animator anim;
    string[] qualities;
    string[] reviews;
    /// <summary>
    /// Cleared by the death tweets; Pause does nothing once it is false.
    /// </summary>
    bool alive = true;
    int messCount;

    void Start()
    {
        anim = this.gameObject.GetComponent<Animator>();

        qualities = new string[]{"salty", "sweet", "sour", "hot", "cold", "bitter", "underdone", "overcooked", "fresh", "stale"
            };
        reviews = new string[]{"delicious", "mind-blowing", "sub-par", "middling", "life-changing", "fine"
            };
    }

    void Test()
    {
    }

    void Update()
    {
    }
    public void Pause()
    {
        // Acts only when time runs at exactly normal speed and the player is alive, so a second
        // Pause while stopped, or one after death, is ignored.
        if (Time.timeScale == 1 && alive)
        {
            anim.Play("TwitPause");
            // Drops any pending TweetDown call so it cannot fire across the pause.
            CancelInvoke("TweetDown");
        }
    }
    /// <summary>
    /// Freezes game time; Pause itself does not touch the time scale.
    /// </summary>
    public void TimeStop()
    {
        Time.timeScale = 0;
    }
    public void UnPause()
    {
        // Restores normal time and plays the closing animation whether or not the player is alive.
        Time.timeScale = 1;
        anim.Play("TwitPauseOff");
    }

    public void FoodTweet(string f)
    {
        food = f;
        // Random.Range with ints excludes the upper bound, so each pick is a valid index; quality
        // and quality2 are drawn separately and can match.
        string review = reviews[Random.Range(0, reviews.Length)];
        string quality = qualities[Random.Range(0, qualities.Length)];
        string quality2 = qualities[Random.Range(0, qualities.Length)];
        // A float in 2017–3017, shown with two decimals, e.g. "2563.47", in the Captain's Log
        // line.
        float logDate = Random.Range(2017f, 3017f);
        // Rebuilt on each call because every template embeds the current food, review and
        // qualities.
        string[] introArray = new string[]{food + "! Delicious!", food + "? Yum, I guess?", food + "! Yum!", food + "! Yummilicious!", food + "? Really?",
                "I just had the best " + food + " ever. Seriously", "I'm worried the " + food + " I just had will come back to haunt me",
                food + " #delicious #ilovefood", "Nothing will ever top the " + food + " I just devoured", food + " review: " + review + ". a little too  " + quality,
                "Perfectly " + quality + " " + food, "That " + food + " was " + review, food + " #" + quality + " #" + quality2 + " #" + review,
                "Captain's Log " + logDate.ToString("F2") + ": I miss home but that " + food + " was " + review, "Wild thoughts about that " +  food, "That " + food + " be trill AF", "Bless up to the " + food + " I just crushed", "That " + food + " was bae AF", "I could eat allllll the bb " + food + " 2day",
                "Mood: ODed on " + food + " :(", "Issa yummy yummy bb " + food, "Word to the " + food + " that’s been spamming my mind all night", "Mood: ace boogie " + food, "Mood: thick and juicy " + food,"That " + food + " was woke AF", "Damn, calm your weird butt down " + food + ", Ima eat have to eat you",
                "Subtweet about all the bad " + food + " I just mowed down on :(", "TFW your trill papi " + food + " gets cold and you sad :(", "All of the feels for that beautiful " + food + " I may never relive again", "Where my " + food + " squad at? Miso hungry!",
                food + "!!!!! Been time ;)", "Spamming u like where my " + food + " at", "Ayyyy " + food + "papi!", "Ruh roh... Def feelin shook about that " + food + " I ate", "Serving up lewks for that fly-lookin " + food, "More " + food + "? Nah, I’m good.", "Deez " + food + " got me shook!!!!",
                "That " + food + " was a 10/10", "Attention " + food + " - HMU!", "#OMNOMZ " + food};

        newtweet = introArray[Random.Range(0, introArray.Length)];
        fields[0].color = Color.white;
        // Ordinary food lines go out flagged "nonkey", the spoiled, spicy and sweet lines as
        // "key".
        Tweet("nonkey");
    }
    public void SpoiledTweet(string f)
    {
        food = f;
        string[] introArray = new string[] {"Ruh roh... Def feelin shook about that " + food + " I ate", food + "! Give me a second here", "Shouldn't have eaten that " + food, "Blech, " + food + "!"
        };

        newtweet = introArray[Random.Range(0, introArray.Length)];
        fields[0].color = Color.red;
        Tweet("key");
    }
    public void SpicyTweet(string f)
    {
        food = f;
        string[] introArray = new string[] {
            food + "! too hot! TOO HOT!", "That " + food + " was literal fuego", food + "set me on fire!!"
        };

        newtweet = introArray[Random.Range(0, introArray.Length)];
        fields[0].color = Color.red;
        Tweet("key");
    }
    public void SweetTweet(string f)
    {
        food = f;
        string[] introArray = new string[] {
            food + "was TOO SWEET! IM FREAKING OUT!", food + "! SUGAR BUZZ!!!", food + "! I AM A UNICORN OF SUGAR!!"
        };

        newtweet = introArray[Random.Range(0, introArray.Length)];
        fields[0].color = Color.red;
        Tweet("key");
    }
    /// <summary>
    /// Leaves food unchanged; these lines name no food.
    /// </summary>
    public void DriftTweet()
    {
        string[] introArray = new string[] {
            "I'm starving!", "Oh come on, I need food!", "Space travel is more boring than I expected", "Waiter?", "Weeeeeeeeeeeeeeee!", "Where did all this food come from?"
        };

        newtweet = introArray[Random.Range(0, introArray.Length)];
        fields[0].color = Color.white;
        Tweet("nonkey");
    }
    public void WingTweet()
    {
        string[] introArray = new string[] {
            "Awww yeah my wingbuddies are here! Eat up, fellas!", "Table for three!", "Hey, where'd these peeps come from? Fancy a bite?"
        };

        newtweet = introArray[Random.Range(0, introArray.Length)];
        // Unlike the others, this leaves fields[0]'s colour as the last tweet set it.
        Tweet("key");
    }
    public void PoopDeathTweet()
    {
        // Marking death first blocks any later Pause; these lines are stored and coloured but not
        // passed to Tweet here.
        alive = false;
        string[] introArray = new string[] {
            "Annnnnnd I ran into my own poop. #mondays", "Note to self: Don't touch your own poop", "Anyone here ever collided with their own poop? Asking for a friend"
        };

        newtweet = introArray[Random.Range(0, introArray.Length)];
        fields[0].color = Color.red;
    }
    public void TimeDeathTweet()
    {
        alive = false;
        string[] introArray = new string[] {
            "Great. I starved to death", "whoa, I need to eat regulary to live? who knew?", "And thus I perished in the vacuum of space, hungry and sad"
        };

        newtweet = introArray[Random.Range(0, introArray.Length)];
        fields[0].color = Color.red;
    }

    public void Tweet(string k)
    {
    }

    void TweetDown()
    {
    }

}
