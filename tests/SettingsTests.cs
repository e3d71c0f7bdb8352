/*
 * Tests the pause-menu settings and title-screen texts: toggles saved to player prefs and applied
 * after a restart, French texts chosen from the LANG variable, and sound playback and muting
 * across audio sources. It also covers haptic calls recorded by the vibration manager, the title
 * bubble's stat lines, the tutorial's pause, the welcome popup's first and returning texts, and
 * the credits panel. The test that changes LANG restores it in a finally block.
 */
using System;
using System.Linq;
using MoreMountains.NiceVibrations;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests
{
    /// <summary>
    /// Finds an object by name and returns its AudioSource. GameObject.Find only sees active
    /// objects.
    /// </summary>
    static AudioSource Player(string name) { return GameObject.Find(name).GetComponent<AudioSource>(); }

    [Fact]
    public void EachToggleIsKeptAndTheNextSceneAppliesIt()
    {
        StartTests.StartGame();
        Program.Run("click", "PauseButton");
        // Each toggle is clicked once from its default, so each saved key reads 1 afterward.
        foreach (string toggle in new[] { "SoundButton", "MusicButton", "HapticButton", "OneTouchButton", "VeganButton" })
            Program.Run("click", toggle);
        Program.Run("click", "MenuCloseButton");
        foreach (string key in new[] { "SoundMute", "MusicMute", "Haptic", "OneTouch", "Vegan" })
            Assert.Equal(1, PlayerPrefs.GetInt(key));

        // Restart followed by Begin reloads the scene and plays into a round, so the checks below
        // read what the new scene applied from the saved keys.
        Core.Instance.Restart();
        Loop.Run(1f);
        StartTests.Begin();

        Assert.Equal(0f, Player("AudioManager").volume);
        Assert.Equal(0f, Player("MusicMainTrack").volume);
        Assert.False(Core.Instance.haptic);
        Assert.True(Core.Instance.vegan);
        // With one-touch on, the go button must not be interactable.
        Assert.False(GameObject.Find("GoButton").GetComponent<Button>().interactable);
    }

    [Fact]
    public void AFrenchSystemGivesFrenchTexts()
    {
        // The caller's LANG is saved first and put back in finally, so later tests see the
        // original language even when an assertion fails.
        string lang = Environment.GetEnvironmentVariable("LANG");
        Environment.SetEnvironmentVariable("LANG", "fr_FR.UTF-8");
        try
        {
            StartTests.StartGame();
            Assert.Equal("Générique", GameObject.Find("CreditsButton").GetComponent<Text>().text);
            // Key 0 of the localization table is the score label in the loaded language.
            Assert.Equal("Ton score", LocalizationManager.Instance.keys[0]);
        }
        finally { Environment.SetEnvironmentVariable("LANG", lang); }
    }

    [Fact]
    public void SoundsPlayLoopsLoopAndMuteSilencesThem()
    {
        StartTests.StartGame();
        Bralarel_AudioManager.PlaySoundClip("Cash");
        Bralarel_AudioManager.PlayWhoosh("Whoosh");
        Assert.Contains(Player("AudioManager").oneShots, c => c.name == "Cash");
        Assert.Contains(Player("WhooshPlayer").oneShots, c => c.name == "Whoosh");
        // PlayLoopSoundClip returns the source it plays on. It is called again after muting to
        // read that source's volume.
        Assert.True(Bralarel_AudioManager.PlayLoopSoundClip("SlowDown").loop);

        Program.Run("click", "PauseButton");
        Program.Run("click", "SoundButton");

        Assert.Equal(0f, Player("AudioManager").volume);
        Assert.Equal(0f, Player("VoxPlayer").volume);
        Assert.Equal(0f, Player("WhooshPlayer").volume);
        Assert.Equal(0f, Bralarel_AudioManager.PlayLoopSoundClip("SlowDown").volume);
    }

    [Fact]
    public void HapticsFireOnlyWhileOn()
    {
        StartTests.StartRound();
        // The recorded call list is shared, so it is cleared before each hold so that only the
        // calls that follow are counted.
        MMVibrationManager.calls.Clear();
        Program.Run("hold", "0.05");
        Assert.NotEmpty(MMVibrationManager.calls);

        Program.Run("click", "PauseButton");
        Program.Run("click", "HapticButton");
        Program.Run("click", "MenuCloseButton");
        MMVibrationManager.calls.Clear();
        Program.Run("hold", "0.05");
        // The extra second lets any delayed vibration show up before the test asserts that none
        // happened.
        Loop.Run(1f);

        Assert.Empty(MMVibrationManager.calls);
    }

    [Fact]
    public void TheTitleTalkReadsTheStoredCounts()
    {
        StartTests.StartGame();
        // Every food and stat count is set to 7, so whichever line the bubble picks must contain a
        // 7.
        foreach (string food in Enum.GetNames(typeof(FoodTypes)))
            PlayerPrefs.SetInt(food, 7);
        foreach (string stat in new[] { "poops", "star", "monster", "spicy", "astbounce", "evade", "stuck", "plays" })
            PlayerPrefs.SetInt(stat, 7);
        PlayerPrefs.SetFloat("distance", 700f);
        PersistProg.SmashCount = PersistProg.ZapCount = PersistProg.CraveCount = 7;
        NewIntroBubbles bubble = UnityEngine.Object.FindObjectOfType<NewIntroBubbles>();
        // With the vegan prefix set, any burger mentioned must be a Veggie Burger. The loop stops
        // at the first one, and 3000 tries bound the search through the random picks.
        bubble.VeganMaker("Veggie ");

        bool burger = false;
        for (int i = 0; i < 3000 && !burger; i++)
        {
            bubble.Talk();
            Assert.Contains("7", bubble.speechText.text);
            Assert.DoesNotContain(" Burger", bubble.speechText.text.Replace("Veggie Burger", ""));
            burger |= bubble.speechText.text.Contains("Veggie Burger");
        }
        Assert.True(burger);
    }

    [Fact]
    public void TheTutorialPausesUntilItsEnd()
    {
        StartTests.StartGame();
        Assert.Null(GameObject.Find("TutorialMessage"));
        Program.Run("click", "FakeStartButton");
        // Pause stays disabled during the tutorial. After 4 s time must be stopped with the
        // message shown, and the next button must resume at scale 1 and remove the message.
        Assert.False(GameObject.Find("PauseButton").GetComponent<Button>().interactable);
        Loop.Run(4f);
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(GameObject.Find("TutorialMessage"));

        Program.Run("click", "TutorialNextButton");
        Loop.Run(1f);

        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("TutorialMessage"));
    }

    [Fact]
    public void TheWelcomePopupShowsTheFirstTimeTextsOnce()
    {
        StartTests.StartGame();
        Assert.Equal("Welcome to Yum Yummy Superlicious!", GameObject.Find("FirstText").GetComponent<Text>().text);
        Assert.Null(GameObject.Find("ReturningText"));

        // A relaunch without a fresh start must not show the popup, and quitting must store the
        // close time.
        StartTests.StartGame(fresh: false);

        Assert.Null(GameObject.Find("PopUp"));
        Program.Run("quit", "");
        Assert.True(PlayerPrefs.HasKey("CloseTime"));
    }

    [Fact]
    public void AReturningPlayerIsWelcomedBackAfterTheGameRegainsFocus()
    {
        StartTests.StartGame();
        Program.Run("click", "PopUpCloseButton");

        // A restart after closing the popup counts as a return, so the returning text replaces the
        // first-time one.
        Core.Instance.Restart();
        Loop.Run(1f);

        Assert.Equal("Welcome back to Yum Yummy Superlicious!", GameObject.Find("ReturningText").GetComponent<Text>().text);
        Assert.Null(GameObject.Find("FirstText"));
    }

    [Fact]
    public void TheCreditsOpenOnlyFromTheirButton()
    {
        StartTests.StartGame();
        Assert.Null(GameObject.Find("CreditsDoneButton"));
        Program.Run("click", "PauseButton");

        Program.Run("click", "CreditsButton");
        // The credits animator must have played the Credits state, and the done button must then
        // remove the panel.
        Assert.Contains("Credits", GameObject.Find("Credits").GetComponent<Animator>().played);
        Program.Run("click", "CreditsDoneButton");

        Assert.Null(GameObject.Find("Credits"));
    }
}
