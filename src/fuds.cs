/*
 * Shows an endless series of random speech lines in rotating speech bubbles. Start fills the word
 * tables and schedules Speak. Speak builds a random food name from ingredient, shape, cooking,
 * modifier, multiplier and accessory words. It picks one line template, writes it to speechText
 * and opens the current bubble. SpeakOff closes that bubble, advances count through bubbles 0, 1
 * and 2, and schedules the next Speak, so the two calls alternate.
 */
using UnityEngine;
using UnityEngine.UI;

public class fuds : MonoBehaviour {
    
    public GameObject bubbleObject;
    public LineRenderer line;
    GameObject l1, l2;

    private string foodName;

    public Text speechText;

    string[] ingrs;
    string[] shapes;
    string[] allshapes;

    string[] cookingtypes;
    string[] modifiers;
    string[] multipliers;
    string[] accessories;
    string[] forms;

    string[] names;

    bool lineActive;

    public Animator bubbleAnim;

    public float min;
    public float max;

    int count = 0;

    /// <summary>
    /// Bubble animators that Speak and SpeakOff pick by count; count reaches 2, so this needs at
    /// least three entries.
    /// </summary>
    public Animator[] bubbles;
    public GameObject[] mountPoints;
    public GameObject[] lineMounts;
    public GameObject[] lineEndMounts;

    // Use this for initialization
    void Start()
    {
        // The word tables are built here, so Speak must not run before Start; the delayed Invoke
        // below keeps that order.
        ingrs = new string[] { "ginger", "ham", "kale", "eggplant", "almond", "catfish", "soylent", "shoggoth", "dinosaur", "octopus", "lemon", "seaweed", "yam", "egg", "chili", "alien", "pepper", "moondust", "asteroid", "pretzel", "chocolate","chocolate chip", "butter", "duck", "pineapple", "edamame", "tofu", "wasabi", "crab", "lobster", "liver", "turkey", "fish", "salmon", "beef", "sausage", "cheese", "spam", "spaghetti", "mac and cheese", "bacon", "chicken", "elephant", "soy", "angus", "steak", "veggie", "chipotle", "jalapeno", "pork", "pork belly"};
        allshapes = new string[] { "burger", "taco", "burrito", "cookie", "cake", "sandwich", "donut", "pizza", "ice cream sundae" };

        cookingtypes = new string[] { "BBQ", "boiled", "jerked", "dried", "poached", "reheated", "charred", "fermented", "candied", "crystallized", "overdone", "grilled", "bacon-wrapped", "battered", "deep-fried", "slow-roasted", "pulled", "marinated", "fried", "baked", "chilled" };
        modifiers = new string[] { "chewy", "unidentified", "old-fashioned", "deconstructed", "cheesy", "stuffed", "crispy", "loaded", "curry", "breakfast", "bistro", "galactic", "ultra", "mega", "fiery", "vegan", "heart-stopping", "blinding", "ultimate", "Jr.", "savoury", "sweet" };
        multipliers = new string[] { "triple", "double", "quadruple", "infinite" };
        accessories = new string[] { "icing", "filling", "butter", "sprinkles", "sauce", "noodles", "jelly", "cream cheese", "gravy", "guacamole", "salsa", "mayo", "custard", "slaw", "ganache", "infusion", "mustard", "ketchup", "glaze" };
        


        // With int arguments Random.Range excludes the maximum, so the first line appears after 2,
        // 3 or 4 whole seconds.
        Invoke("Speak", Random.Range(2, 5));
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Speak()
    {
        //Pick randome shapes
        string s1 = allshapes[Random.Range(0,allshapes.Length)];
        // Each word is drawn on its own, so the same shape or ingredient can be picked more than
        // once.
        string s2 = allshapes[Random.Range(0,allshapes.Length)];
        string s3 = allshapes[Random.Range(0,allshapes.Length)];
        
        //Pick random ingrs
        string ingr1 = ingrs[Random.Range(0, ingrs.Length)];
        string ingr2 = ingrs[Random.Range(0, ingrs.Length)];
        string ingr3 = ingrs[Random.Range(0, ingrs.Length)];
        string ingr4 = ingrs[Random.Range(0, ingrs.Length)];
        //Pick random preparations
        string i1 = cookingtypes[Random.Range(0,cookingtypes.Length)];
        string i2 = cookingtypes[Random.Range(0, cookingtypes.Length)];
        //Pick random modifiers
        string m1 = modifiers[Random.Range(0,modifiers.Length)];
        string m2 = modifiers[Random.Range(0,modifiers.Length)];


        // The two multipliers are drawn separately, so a name can hold two different ones or the
        // same word twice.
        string m = multipliers[Random.Range(0,multipliers.Length)];
        string m3 = multipliers[Random.Range(0, multipliers.Length)];
        
        string a = accessories[Random.Range(0,accessories.Length)];

        // Twenty-two templates combine the picks. For example, with m1 chewy, ingr1 ham, s1 taco
        // and a salsa, the fifth entry gives "chewy ham taco with salsa".
        string[] foodNames = new string[] { m1 + " " + m + " " + i1 + " " + m3 + " " + ingr1 + " " + s1 + " with " + ingr2 + " " + a, m1 + " " + m + " " + i1 + " " + m3 + " " + ingr1 + " " + s1 + " with " + a, m1 + " " + ingr1 + " " + s1, m1 + " " + ingr1 + " " + s1 + " with " + ingr2 + " " + a, m1 + " " + ingr1 + " " + s1 + " with " + a, m1 + " " + i1 + " " + s1, m1 + " " + i1 + " " + ingr1 + " " + s1, m1 + " " + i1 + " " + ingr1 + " " + s1 + " with " + ingr2 + " " + a, m1 + " " + i1 + " " + ingr1 + " " + s1 + " with " + a, m + " " + ingr1 + " " + s1, ingr1 + " " + s1, ingr1 + " " + s1 + " with " + ingr2 + " " + a, ingr1 + " " + s1 + " with " + a, i1 + " " + s1, i1 + " " + ingr1 + " " + s1, i1 + " " + ingr1 + " " + s1 + " with " + ingr2 + " " + a, i1 + " " + ingr1 + " " + s1 + " with " + a, i1 + " " + ingr1 + " and " + ingr2 + " " + s1, ingr1 + " and " + ingr2 + " " + s1, m1 + " " + ingr1 + " and " + ingr2 + " " + s1, ingr1 + " " + s1 + " with " + m + " " + ingr2, ingr1 + " " + a + " " + s1 };
        
        //Review bubbles
        string[] taste = new string[] { "salty", "sweet", "sour", "hot", "cold", "bitter", "underdone", "overcooked", "fresh", "stale" };

        string[] t = new string[] { "good", "bad", "delicious", "mind-blowing", "life-changing" };
        // opinion feeds two of the speech lines below.
        string opinion = t[Random.Range(0,t.Length)];
        string adj = taste[Random.Range(0, taste.Length)];
        string adj2 = taste[Random.Range(0, taste.Length)];

        // Every template has a 1 in 22 chance, whatever its length.
        string f1 = foodNames[Random.Range(0, foodNames.Length)];

        
        string[] names = new string[] { "Avery", "Blake", "Casey", "Devon", "Emery", "Finley", "Gale", "Harper", "Indy", "Jordan", "Kai" };
        string n = names[Random.Range(0, names.Length)];
        
        string[] s = new string[] { "That "+f1+" was woke AF", "Shouldn't have eaten that "+f1, "Mood: ODed on " + f1 + " :(", "Bless up to the "+f1+" I just crushed","That "+f1+" was a 10/10", "Wish I brought my phone so I could be playing Yum Yummy!", "Uh oh, no toilet paper!", "*grunt*", "*toot*", "That " + f1 + " was " + opinion, "A " + opinion + " " + s1 + " is hard to find", "Serious craving for " + f1, s1+" regrets! OOF!", "Hope no one needs to use this after me", "That " + f1 + " was literal fuego" };
        // One of fifteen lines is shown with equal odds; the lines that embed f1 or s1 use the
        // name built above.
        speechText.text = s[Random.Range(0, s.Length)];
        // All bubbles share one speechText, so the same text object changes while a different
        // bubble opens each time.
        bubbles[count].Play("Open");

        // The bubble stays open for 2.5 to 3.5 seconds before SpeakOff closes it.
        Invoke("SpeakOff", Random.Range(2.5f, 3.5f));
    }

    void SpeakOff()
    {
        // Closes the same bubble that Speak opened, because count has not moved yet.
        bubbles[count].SetTrigger("BubbleClose");
        // Scheduled before count advances but run after it, so the next line opens the following
        // bubble 3 to 5 seconds later.
        Invoke("Speak", Random.Range(3f, 5f));
        count++;
        // Wraps count from 2 back to 0, so the bubbles cycle 0, 1, 2, 0.
        if (count == 3)
            count = 0;
    }

    /// <summary>
    /// Sends BubbleClose to every bubble. Pending Speak or SpeakOff calls are not cancelled, so the
    /// cycle keeps its schedule.
    /// </summary>
    public void AllBubblesOff()
    {
        bubbles[count].SetTrigger("BubbleClose");
        foreach (Animator a in bubbles)
        {
            a.SetTrigger("BubbleClose");
        }
    }
}
