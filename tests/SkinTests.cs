/*
 * Checks skin unlocking and the trail menu: a coin skin paid from the coin count and saved, the
 * buy window reopened by the lock button, and a stat skin gated on the crave count. It also checks
 * that store purchases unlock only when paid and that the trail selection carries into the round.
 * Browse starts the game and steps right through the skin list to the given position.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class SkinTests
{
    /// <summary>Starts the game and browses right to the skin of that menu position.</summary>
    static SkinChanger Browse(int position)
    {
        StartTests.StartGame();
        for (int i = 0; i < position; i++) Program.Run("click", "RightSkinButton");
        return SkinChanger.Instance;
    }

    [Fact]
    public void ACoinSkinSpendsItsCostAndTheUnlockIsSaved()
    {
        // Coins are zero while browsing and set to 60 only afterwards. Buying leaves 10, so this
        // skin costs 50.
        PersistProg.CoinCount = 0;
        SkinChanger skins = Browse(1);
        PersistProg.CoinCount = 60;
        Assert.True(Core.Instance.locked);

        Program.Run("click", "CoinButton");

        Assert.Equal(10, PersistProg.CoinCount);
        Assert.True(SerializeSaveLoad.Instance.LoadData().CharacterUnlocks[1]);
        Assert.False(Core.Instance.locked);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentSkin"));
        Assert.Same(skins.skinEntries[1].mat, GameObject.Find("Body").GetComponent<SkinnedMeshRenderer>().material);
    }

    [Fact]
    public void TheLockButtonReopensTheBuyWindow()
    {
        Browse(1);
        Program.Run("click", "BuyWindowClose");
        Animator window = GameObject.Find("BuyPanel").GetComponent<Animator>();
        Assert.Equal("Hide", window.current);

        Program.Run("click", "LockButton");

        Assert.Equal("Show", window.current);
    }

    [Fact]
    public void AStatSkinUnlocksOnlyAtItsGoal()
    {
        SkinChanger skins = Browse(2);
        // One below the goal must not unlock. After the increment the count equals the goal, and
        // the same click unlocks.
        PersistProg.CraveCount = skins.skinEntries[2].statGoal - 1;
        Program.Run("click", "CoinButton");
        Assert.False(PersistProg.CharacterUnlocks[2]);

        PersistProg.CraveCount++;
        Program.Run("click", "CoinButton");

        Assert.True(PersistProg.CharacterUnlocks[2]);
    }

    [Fact]
    public void TheStoreUnlocksOnlyWhatItWasPaidFor()
    {
        Browse(3);
        // The price label is read from the button's child text.
        Assert.Equal("$0.99", GameObject.Find("AltDollarButton").GetComponentInChildren<Text>().text);
        Program.Run("click", "AltDollarButton");
        // AyceBuyButton only appears after AyceBar is clicked.
        Assert.Null(GameObject.Find("AyceBuyButton"));
        Program.Run("click", "AyceBar");
        Program.Run("click", "AyceBuyButton");
        // Unpaid clicks unlock nothing. PayNextPurchaseForTest is called before each paid click.
        Assert.False(PersistProg.CharacterUnlocks[3]);
        Assert.False(PersistProg.AYCE_Unlocked);

        UnityPurchasing.PayNextPurchaseForTest();
        Program.Run("click", "AltDollarButton");
        UnityPurchasing.PayNextPurchaseForTest();
        Program.Run("click", "AyceBuyButton");

        Assert.True(PersistProg.CharacterUnlocks[3]);
        Assert.True(PersistProg.AYCE_Unlocked);
        // After a restart RightSkinButton is still present and AyceBar is gone, so the purchase
        // must have persisted.
        Core.Instance.Restart();
        Loop.Run(1f);
        Assert.NotNull(GameObject.Find("RightSkinButton"));
        Assert.Null(GameObject.Find("AyceBar"));
    }

    [Fact]
    public void TheTrailMenuSelectsAnUnlockedTrail()
    {
        StartTests.StartGame();
        TrailItem[] items = Object.FindObjectsOfType<TrailItem>().OrderBy(t => t.myIndex).ToArray();

        // Icons are numbered from 1 while myIndex starts at 0, so icon 2 is items[1]. Clicking
        // icon 3 afterward leaves the selection on icon 2, and the round then uses Trail1.
        Program.Run("click", "TrailIcon 2");
        Program.Run("click", "TrailIcon 3");

        Assert.False(items[0].transform.Find("SelectionIcon").gameObject.activeSelf);
        Assert.True(items[1].transform.Find("SelectionIcon").gameObject.activeSelf);
        Assert.False(items[2].transform.Find("SelectionIcon").gameObject.activeSelf);
        StartTests.Begin();
        Assert.StartsWith("Trail1", Object.FindObjectOfType<Hero>().trail.name);
    }
}
