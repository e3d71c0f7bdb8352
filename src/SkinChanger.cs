/*
 * Runs the character skin picker. It cycles through skins in skinOrder, applies the chosen entry's
 * materials, trail, sprites, stars, colours and voice pitch across the scene, and, when the skin
 * is locked, opens a buy panel offering coins, a store price or a stat-goal claim. Awake caches
 * scene objects and the saved CurrentSkin. InitCheck runs 0.1 seconds later to fall back to skin 0
 * if the saved one is locked and to find its position in skinOrder. Every change of skinID or of
 * an unlock ends in UpdateDisplay, which reads skinEntries[skinID] and repaints the planet and
 * hero meshes through Reskin.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class SkinChanger : MonoBehaviour
{

    /// <summary>
    /// Joined with the skin id to form the product id passed to IAPManager.GetPrice. For skinID 3
    /// the id is this prefix followed by "3".
    /// </summary>
    public static string SKIN_PREFIX = "com.Bralarel.YummyYum.Skins.";

    /// <summary>
    /// Indexed by skinID, and in parallel with PersistProg.CharacterUnlocks. ResetDebug uses its
    /// length to decide how many unlock flags to clear.
    /// </summary>
    public Skin[] skinEntries;
    /// <summary>
    /// Collected once from child objects in Awake. Reskin and the flash methods recolour exactly
    /// this set.
    /// </summary>
    SkinnedMeshRenderer[] skinMeshes;
    public ParticleSystem burst;
    public Material[] skins;
    /// <summary>
    /// newMat and newPitch are filled by UpdateDisplay and consumed by Reskin, which runs at the
    /// end of UpdateDisplay.
    /// </summary>
    private Material newMat;
    private float newPitch;
    /// <summary>
    /// Coin cost of the current skin, written by UpdateDisplay. CoinButton compares against it, so
    /// it is only correct once UpdateDisplay has run for the current skinID.
    /// </summary>
    private int newCoin;
    public GameObject coinButton;
    public GameObject dollarButton;
    public GameObject altDollarButton;
    public GameObject orText;
    public GameObject altOrText;
    public GameObject exclusiveText;
    private MeshRenderer planet;
    private MeshRenderer accent1;
    private MeshRenderer accent2;
    public float[] voices;
	public int skinID; //the selected skin
    Hero hero;
    public Text statUnlockText;
    public Text statUnlockAmt;
    public Text coinUnlockText;
    public GameObject coinIcon;
    public GameObject or;
    public GameObject sleep;
    public GameObject flash;
    private string[] statNames;
    private bool buyShowing;
    /// <summary>
    /// Stays -1 until DollarButton records the skin that was on screen when the purchase started.
    /// </summary>
    private int IDofSkinPurchse = -1;
    Animator buyWindow;
    public Text YumName;
    public Animator lockAnim;
    public GameObject logo;
    public int getSkinCount { 
        get { 
            return skinEntries.Length; 
        } 
    }

    /// <summary>
    /// Assigned in Awake. If more than one SkinChanger wakes, the last one wins.
    /// </summary>
    public static SkinChanger Instance = null;
    void Awake()
    {
        previewCrate = GameObject.Find("CratePreviewSprite").GetComponent<SpriteRenderer>();
        previewAsteroid = GameObject.Find("PreviewAsteroid").GetComponent<SpriteRenderer>();
        // Must be captured before any UpdateDisplay call swaps stars, because it is the object
        // that gets restored when an entry has no customStars.
        baseStars = stars;
        Instance = this;
        buyWindow = GameObject.Find("BuyPanel").GetComponent<Animator>();
        or.SetActive(false);
        sleep.SetActive(false);
        flash.SetActive(true);
        // Marks character 0 in PlayerPrefs on every start, alongside PersistProg's own unlock
        // array.
        PlayerPrefs.SetInt("Char" + 0, 1);
        planet = GameObject.Find("PlanetFlat").GetComponent<MeshRenderer>();
        accent1 = GameObject.Find("Accent1").GetComponent<MeshRenderer>();
        accent2 = GameObject.Find("Accent2").GetComponent<MeshRenderer>();
        skinMeshes = GetComponentsInChildren<SkinnedMeshRenderer>();
        hero = GameObject.Find("Hero").GetComponent<Hero>();
        dollarButton.SetActive(false);
        coinButton.SetActive(false);
        
        // Read here as well as in InitCheck, so BGready and other callers arriving before
        // InitCheck still see the saved skin.
        skinID = PlayerPrefs.GetInt("CurrentSkin", 0);
        logo = GameObject.Find("LogoShine");
        // Deferred by 0.1 seconds. InitCheck reads PersistProg unlocks and
        // LocalizationManager.statNames, so both must be ready by then.
        Invoke("InitCheck", 0.1f);
    }


    public void BGready(MeshRenderer m)
    {
        // Keeps the mesh so later UpdateDisplay calls can recolour it. Until BGready is called,
        // initMesh stays null and UpdateDisplay skips the background.
        initMesh = m;
        initMesh.material.color = skinEntries[skinID].bgColor;
    }

    private void InitCheck()
    {
        skinID = PlayerPrefs.GetInt("CurrentSkin", 0);
        // A saved skin that is no longer unlocked, with PersistProg.AYCE_Unlocked off, falls back
        // to skin 0 and overwrites the saved choice.
        if (!PersistProg.AYCE_Unlocked && PersistProg.CharacterUnlocks[skinID] == false)
        {
            whichSkin = 0;
            skinID = 0;
            PlayerPrefs.SetInt("CurrentSkin", 0);
        }

        if (PersistProg.AYCE_Unlocked || PersistProg.CharacterUnlocks[skinID] == true) {
            // Converts the skin id back into its position in skinOrder. If the id is not listed
            // there, whichSkin keeps its previous value.
            for (int i = 0; i < skinOrder.Length; i++)
            {
                if (skinID == skinOrder[i])
                {
                    whichSkin = i;
                }
            }
        }
        // Must be set before UpdateDisplay, because the stat-unlock branch indexes statNames.
        statNames = LocalizationManager.Instance.statNames;
        UpdateDisplay();
    }


    public void ButtonRight()
    {
        whichSkin++;
        // Wraps around. With five entries, stepping right from position 4 gives 5, which exceeds 4
        // and resets to 0.
        if (whichSkin > skinOrder.Length - 1) whichSkin = 0;

        // skinOrder maps the picker position to a skin id. The id is saved at once, so the choice
        // persists even if that skin is locked.
        skinID = skinOrder[whichSkin];
        PlayerPrefs.SetInt("CurrentSkin", skinID);
        UpdateDisplay();
    }

    public void ButtonLeft()
    {
        whichSkin--;
        // Wraps the other way. Stepping left from position 0 lands on the last position,
        // skinOrder.Length - 1.
        if (whichSkin < 0) whichSkin = skinOrder.Length - 1;

        skinID = skinOrder[whichSkin];
        PlayerPrefs.SetInt("CurrentSkin", skinID);
        UpdateDisplay();
    }

    public void DollarButton()
    {
        // Records the on-screen skin before the store call, so the purchase target doesn't change
        // if the player browses away meanwhile.
        IDofSkinPurchse = skinID;
        IAPManager.Instance.BuySkin(IDofSkinPurchse);
    }

    /// <summary>
    /// Serves both coin purchases and stat-goal claims. A coin skin unlocks only when CoinCount
    /// covers newCoin, for example 700 coins minus a 500 cost leaves 200. A stat skin deducts
    /// nothing and unlocks once its counter reaches statGoal. Falling short in either case changes
    /// nothing.
    /// </summary>
    public void CoinButton()
    {
        if (!skinEntries[skinID].statUnlock)
        {
            if (PersistProg.CoinCount >= newCoin)
            {
                PersistProg.CoinCount -= newCoin;
                PersistProg.CharacterUnlocks[skinID] = true;
                // The unlock is saved before the display refresh, so the new state persists even
                // if a later step fails.
                SerializeSaveLoad.Instance.SaveData();
                // BoughtCount is incremented before the analytics call reads it, so the report
                // carries the new total.
                PlayerPrefs.SetInt("BoughtCount", (PlayerPrefs.GetInt("BoughtCount", 0) + 1));
                UpdateDisplay();
                BuyWindowClose();

                BralarelAnalytics.CharPurchaseAnalytics(PlayerPrefs.GetInt("plays", 0), skinEntries[skinID].skinName, PlayerPrefs.GetInt("BoughtCount"));
            }
        }
        else
        {
            // Checks the four stat types separately; at most one can match. A statType outside
            // these four leaves the skin locked.
            if (skinEntries[skinID].statType == StatTypes.crave)
            {
                if (PersistProg.CraveCount >= skinEntries[skinID].statGoal)
                {
                    PersistProg.CharacterUnlocks[skinID] = true;
                    SerializeSaveLoad.Instance.SaveData();
                    PlayerPrefs.SetInt("BoughtCount", (PlayerPrefs.GetInt("BoughtCount", 0) + 1));
                    UpdateDisplay();

                    BralarelAnalytics.CharPurchaseAnalytics(PlayerPrefs.GetInt("plays", 0), skinEntries[skinID].skinName, PlayerPrefs.GetInt("BoughtCount"));
                }
            }
            if (skinEntries[skinID].statType == StatTypes.zapped)
            {
                if (PersistProg.ZapCount >= skinEntries[skinID].statGoal)
                {
                    PersistProg.CharacterUnlocks[skinID] = true;
                    SerializeSaveLoad.Instance.SaveData();
                    PlayerPrefs.SetInt("BoughtCount", (PlayerPrefs.GetInt("BoughtCount", 0) + 1));
                    UpdateDisplay();

                    BralarelAnalytics.CharPurchaseAnalytics(PlayerPrefs.GetInt("plays", 0), skinEntries[skinID].skinName, PlayerPrefs.GetInt("BoughtCount"));
                }
            }
            if (skinEntries[skinID].statType == StatTypes.astsmash)
            {
                if (PersistProg.SmashCount >= skinEntries[skinID].statGoal)
                {
                    PersistProg.CharacterUnlocks[skinID] = true;
                    SerializeSaveLoad.Instance.SaveData();
                    PlayerPrefs.SetInt("BoughtCount", (PlayerPrefs.GetInt("BoughtCount", 0) + 1));
                    UpdateDisplay();

                    BralarelAnalytics.CharPurchaseAnalytics(PlayerPrefs.GetInt("plays", 0), skinEntries[skinID].skinName, PlayerPrefs.GetInt("BoughtCount"));
                }
            }
            if (skinEntries[skinID].statType == StatTypes.hearts)
            {
                if (PersistProg.HeartCount >= skinEntries[skinID].statGoal)
                {
                    PersistProg.CharacterUnlocks[skinID] = true;
                    SerializeSaveLoad.Instance.SaveData();
                    PlayerPrefs.SetInt("BoughtCount", (PlayerPrefs.GetInt("BoughtCount", 0) + 1));
                    UpdateDisplay();

                    BralarelAnalytics.CharPurchaseAnalytics(PlayerPrefs.GetInt("plays", 0), skinEntries[skinID].skinName, PlayerPrefs.GetInt("BoughtCount"));
                }
            }
            

        }
    }

    

    public void ResetDebug()
    {
        PlayerPrefs.SetInt("BoughtCount", 0);
        // Skin 0 is left unlocked while every other skin is relocked. skinID is not reset, so the
        // current skin may now show as locked.
        PersistProg.CharacterUnlocks[0] = true;
        for (int i = 1; i < skinEntries.Length; i++)
        {
            PersistProg.CharacterUnlocks[i] = false;
        }
        PersistProg.CoinCount = 0;
        PersistProg.TopScore = 0;
        SerializeSaveLoad.Instance.SaveData();
        UpdateDisplay();
    }

    public void AddCoinsDebug()
    {
        // Adds 500 coins and saves, then refreshes the coin text and buy options.
        PersistProg.CoinCount += 500;
        SerializeSaveLoad.Instance.SaveData();
        UpdateDisplay();
    }

    public SpriteRenderer previewCrate;
    private SpriteRenderer previewAsteroid;

	public void UpdateDisplay()
    {
        // Refreshes the coin label on every call, so any purchase or debug change shows up right
        // away.
        GameObject.Find("CoinText").GetComponent<Text>().text = PersistProg.CoinCount.ToString();
        // Hidden first, then turned back on only by a stat skin whose goal is already met.
        unlockAccents.SetActive(false);
        newMat = skinEntries[skinID].mat;
        newPitch = skinEntries[skinID].voicePitch;
        accent1.material = skinEntries[skinID].mat;
        accent2.material = skinEntries[skinID].mat;
        // Pushes the entry's trail, crate and intro worm skins outward. Each worm's SkinUpdate
        // reads skinEntries[skinID] back from this component.
        hero.SkinTrail(skinEntries[skinID].trail);
        startCrate.SkinUpdate();
        foreach(GameObject g in introWorm)
        {
            g.SendMessage("SkinUpdate");
        }
        previewCrate.sprite = skinEntries[skinID].crateSprite;
        previewAsteroid.sprite = skinEntries[skinID].astBasic;
        // Swaps the visible star object. The current one is hidden first, so exactly one stays
        // active: the entry's customStars, or baseStars when it has none.
        if (skinEntries[skinID].customStars != null)
        {
            stars.SetActive(false);
            stars = skinEntries[skinID].customStars;
            stars.SetActive(true);
        }
        else
        {
            stars.SetActive(false);
            stars = baseStars;
            stars.SetActive(true);
        }
        if(initMesh != null)
        {
            initMesh.material.color = skinEntries[skinID].bgColor;
        }
        burst.Play();
        Bralarel_AudioManager.PlaySoundClip("SmallWin");
        // With PersistProg.AYCE_Unlocked set, every skin counts as owned. Lock visuals and buy
        // buttons are hidden whatever CharacterUnlocks holds.
        if (PersistProg.AYCE_Unlocked)
        {
            or.SetActive(false);
            sleep.SetActive(false);
            flash.SetActive(true);
            Core.Instance.Unlock();
            coinButton.SetActive(false);
            dollarButton.SetActive(false);
            BuyWindowClose();
        }
        else if (!PersistProg.CharacterUnlocks[skinID])
        {
            // Reached only for a locked skin. The buy panel opens if it was closed, and Core
            // switches to its locked state.
            if (!buyShowing) LockButtonPressed();
            Core.Instance.Lock();
            or.SetActive(true);
            flash.SetActive(false);
            sleep.SetActive(true);
            if (!skinEntries[skinID].statUnlock)
            {
                coinIcon.SetActive(true);
                statUnlockText.text = string.Empty;
                statUnlockAmt.text = string.Empty;
                // Coin skins show the cost, for example 500 shows as "500". The stat labels are
                // blanked so only the coin option shows.
                newCoin = skinEntries[skinID].coinCost;
                coinUnlockText.text = newCoin.ToString("F0");
            }
            else
            {
                // newCoin holds the stat goal here. CoinButton's stat path compares the counters
                // with statGoal directly instead.
                newCoin = skinEntries[skinID].statGoal;
                coinIcon.SetActive(false);

                // The StatTypes value cast to int indexes the localized statNames, so that array
                // must follow the enum's order.
                int index = (int)skinEntries[skinID].statType;
                coinUnlockText.text = string.Empty;
                // All four stat blocks share one shape. A counter that has reached statGoal
                // prompts a click, which CoinButton turns into the unlock. Otherwise progress is
                // shown, for example ZapCount 12 against goal 50 reads "12/50".
                if (skinEntries[skinID].statType == StatTypes.zapped)
                {
                    if(PersistProg.ZapCount >= skinEntries[skinID].statGoal)
                    {
                        statUnlockText.text = string.Empty;
                        statUnlockAmt.text = "Unlocked!\nClick Here!";
                        unlockAccents.SetActive(true);
                    }
                    else
                    {
                        statUnlockText.text = statNames[index];
                        statUnlockAmt.text = PersistProg.ZapCount.ToString("F0") + "/" + skinEntries[skinID].statGoal.ToString("F0");
                    }    
                }

                if (skinEntries[skinID].statType == StatTypes.hearts)
                {
                    if(PersistProg.HeartCount >= skinEntries[skinID].statGoal)
                    {
                        statUnlockText.text = string.Empty;
                        statUnlockAmt.text = "Unlocked!\nClick Here!";
                        unlockAccents.SetActive(true);
                    }
                    else
                    {
                        statUnlockText.text = statNames[index];
                        statUnlockAmt.text = PersistProg.HeartCount.ToString("F0") + "/" + skinEntries[skinID].statGoal.ToString("F0");
                    }
                    
                }

                if (skinEntries[skinID].statType == StatTypes.astsmash)
                {
                    if(PersistProg.SmashCount >= skinEntries[skinID].statGoal)
                    {
                        statUnlockText.text = string.Empty;
                        statUnlockAmt.text = "Unlocked!\nClick Here!";
                        unlockAccents.SetActive(true);
                    }
                    else
                    {
                        statUnlockText.text = statNames[index];
                        statUnlockAmt.text = PersistProg.SmashCount.ToString("F0") + "/" + skinEntries[skinID].statGoal.ToString("F0");
                    }
                    
                }

                if (skinEntries[skinID].statType == StatTypes.crave)
                {
                    if(PersistProg.CraveCount >= skinEntries[skinID].statGoal)
                    {
                        statUnlockText.text = string.Empty;
                        statUnlockAmt.text = "Unlocked!\nClick Here!";
                        unlockAccents.SetActive(true);
                    }
                    else
                    {
                        statUnlockText.text = statNames[index];
                        statUnlockAmt.text = PersistProg.CraveCount.ToString("F0") + "/" + skinEntries[skinID].statGoal.ToString("F0");
                    }
                }

            }
            // packOnly skins make no store price lookup, so priceText stays empty for them.
            string priceText = string.Empty;
            if (!skinEntries[skinID].packOnly)
            {
                priceText = IAPManager.Instance.GetPrice(SKIN_PREFIX + skinID.ToString());
            }
            // Three layouts. A non-exclusive skin shows the coin and price buttons. An exclusive
            // packOnly skin shows only the exclusive label. Any other exclusive skin shows only
            // the alternate price button.
            if (!skinEntries[skinID].exclusive)
            {
                // The true argument includes inactive children, so the price label can be set
                // before the button is activated below.
                dollarButton.GetComponentInChildren<Text>(true).text = priceText;
                statUnlockText.gameObject.SetActive(true);
                orText.SetActive(true);
                altOrText.SetActive(false);
                exclusiveText.SetActive(false);
                coinButton.SetActive(true);
                dollarButton.SetActive(true);
                altDollarButton.SetActive(false);
            }
            else if (skinEntries[skinID].packOnly)
            {
                exclusiveText.SetActive(true);
                orText.SetActive(false);
                altOrText.SetActive(false);
                coinButton.SetActive(false);
                statUnlockText.gameObject.SetActive(false);
                dollarButton.SetActive(false);
                altDollarButton.SetActive(false);
            }
            else
            {
                altDollarButton.GetComponentInChildren<Text>(true).text = priceText;
                exclusiveText.SetActive(false);
                orText.SetActive(false);
                altOrText.SetActive(true);
                coinButton.SetActive(false);
                statUnlockText.gameObject.SetActive(false);
                dollarButton.SetActive(false);
                altDollarButton.SetActive(true);
            }
            // The display name comes from the entry's nameID, not from skinID.
            YumName.text = LocalizationManager.Instance.yumNames[skinEntries[skinID].nameID];
            if (!buyShowing) lockAnim.Play("Active");

        }
        else
        {
            // An owned skin gets the same unlocked visuals as the PersistProg.AYCE_Unlocked
            // branch, and the panel is closed first.
            BuyWindowClose();
            or.SetActive(false);
            sleep.SetActive(false);
            flash.SetActive(true);
            Core.Instance.Unlock();
            coinButton.SetActive(false);
            dollarButton.SetActive(false);
        }
        // Runs after newMat and newPitch were set above, so the meshes and voice match the new
        // entry.
        Reskin();
        // The voice clip plays 0.25 seconds after the SmallWin sound started above.
        StartCoroutine(FunctionHelper.WaitAndDo(0.25f, () =>
        {
            Bralarel_AudioManager.PlayVoxClip("Chomp3");
        }));
        
    }

    //new planet color
    private void Reskin()
    {
        // A random offset in [0, 1] on each axis gives the planet a different surface on every
        // call, even when the same skin is reselected.
        planet.material.SetTextureOffset("_MainTex", new Vector2(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f)));
        planet.material.SetColor("_Color", skinEntries[skinID].planetColor);
        Bralarel_AudioManager.VoxPitch(newPitch);
        // Every mesh is reactivated before exempts are hidden, so meshes hidden by the previous
        // skin reappear unless this entry exempts them too.
        foreach (SkinnedMeshRenderer skin in skinMeshes)
        {
            skin.gameObject.SetActive(true);
            skin.material = newMat;
            transform.parent.GetComponent<Hero>().CleanUp();
        }
        // Runs after the material pass. An empty exempts array leaves every mesh visible.
        if (skinEntries[skinID].exempts.Length > 0)
        {
            foreach (SkinnedMeshRenderer exempt in skinEntries[skinID].exempts)
            {
                exempt.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Toggles the buy panel. When closed, it hides the logo and plays Show. When open, it closes
    /// through BuyWindowClose.
    /// </summary>
    public void LockButtonPressed()
    {
        if (!buyShowing)
        {
            wasOpen = true;
            logo.SetActive(false);
            buyShowing = true;
            lockAnim.Play("Idle");
            Bralarel_AudioManager.PlaySoundClip("SmallWin");
            buyWindow.Play("Show");
        }
        else
        {
            BuyWindowClose();
            wasOpen = false;
        }
        
    }

    public void BuyWindowClose()
    {
        // The buyShowing guard means Hide plays only once. Repeated calls from purchases and
        // UpdateDisplay do nothing extra.
        if (buyShowing)
        {
            buyShowing = false;
            buyWindow.Play("Hide");
            logo.SetActive(true);
        }
    }

    public void WindowCloseButton()
    {
        wasOpen = false;
        BuyWindowClose();
    }



    /// <summary>
    /// Does nothing if the skin is already unlocked, so BoughtCount and analytics count each skin
    /// once. The refresh shows the current skinID, which may differ from id.
    /// </summary>
    public void UnlockSkin(int id)
    {
        if (!PersistProg.CharacterUnlocks[id])
        {
            PersistProg.CharacterUnlocks[id] = true;
            SerializeSaveLoad.Instance.SaveData();
            PlayerPrefs.SetInt("BoughtCount", (PlayerPrefs.GetInt("BoughtCount", 0) + 1));
            UpdateDisplay();
            BuyWindowClose();

            BralarelAnalytics.CharPurchaseAnalytics(PlayerPrefs.GetInt("plays", 0), skinEntries[id].skinName, PlayerPrefs.GetInt("BoughtCount"));
        }
    }

    /// <summary>
    /// SkinFlash and SkinFlashOff schedule each other: 0.2 seconds tinted, then 0.5 seconds white,
    /// repeating until AllFlashOff.
    /// </summary>
    public void SkinFlash() {
        foreach (SkinnedMeshRenderer sk in skinMeshes) {
            sk.material.color = new Color(1f, 0.372f, 0.396f, 1f);
        }
        Invoke("SkinFlashOff", 0.2f);
    }
    public void SkinFlashOff() {
        foreach (SkinnedMeshRenderer sk in skinMeshes) {
            sk.material.color = Color.white;
        }
        Invoke("SkinFlash", 0.5f);
    }
    public void AllFlashOff() {
        // Cancels every pending Invoke on this component, which also includes a not-yet-run
        // InitCheck.
        CancelInvoke();
        foreach (SkinnedMeshRenderer sk in skinMeshes) {
            sk.material.color = Color.white;
        }
    }

    public GameObject unlockAccents;
    private bool wasOpen;

    private GameObject baseStars;
    public GameObject stars;
    public Sprite crateSprite;
    public Crate startCrate;
    private MeshRenderer initMesh;
    private GameObject BGChanger;

    public GameObject[] introWorm;
    /// <summary>
    /// Picker order of skin ids. Each value must be a valid index into skinEntries and
    /// CharacterUnlocks.
    /// </summary>
    public int[] skinOrder;
    /// <summary>
    /// A position in skinOrder, not a skin id. For skinOrder {0, 4, 2}, whichSkin 1 selects skin 4.
    /// </summary>
    public int whichSkin;
}
