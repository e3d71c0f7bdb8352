/*
 * Drives the pause and settings menu. Each toggle flips a setting, stores it in PlayerPrefs as 0
 * or 1, passes it to Core or the audio manager, and swaps the button sprite. Start restores stored
 * state by calling the toggles for keys set to 1, so the local bools begin false and the toggle
 * methods bring everything into step. Most toggles also show a short message through the Text on
 * the settingsInfo animator. Opening the menu freezes game time and closing it restores it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// the settings menu for the game
/// </summary>
public class SettingsMenu : MonoBehaviour {

    //UI stuff
    public Button PauseButton;
    public GameObject BlackFade;
    public Button SoundButton;
    public Sprite SoundOnImage;
    public Sprite SoundOffImage;
    public Button MusicButton;
    public Sprite MusicOnImage;
    public Sprite MusicOffImage;
    public Button VeganButton;
    public Sprite VeganOnImage;
    public Sprite VeganOffImage;
    public Button OneTouchButton;
    public Sprite OneTouchOnImage;
    public Sprite OneTouchOffImage;
    public Button HapticButton;
    public Sprite HapticOnImage;
    public Sprite HapticOffImage;

    // Local data.
    bool soundMute = false;
    bool musicMute = false;
    bool vegan = false;
    bool haptic = false;

    //animaters
    public GameObject creditWindow;

    //menus
    Animator animator;
    public GameObject MenuParent;
    public GameObject SettingsParent;
    public GameObject colliderToDisable;
    public Animator settingsInfo;

    /// <summary>
    /// gets the buttons ready
    /// </summary>
    void Start()
    {
        // A missing OneTouch key reads as 0 and is shown as off; the sprite set here is the state
        // that ToggleOneTouch later reads back.
        int OneTouch = PlayerPrefs.GetInt("OneTouch", 0);
        if (OneTouch == 0)
        {
            OneTouchButton.GetComponent<Image>().sprite = OneTouchOffImage;
        }
        else
        {
            OneTouchButton.GetComponent<Image>().sprite = OneTouchOnImage;
        }
        int Haptic = PlayerPrefs.GetInt("Haptic", 0);
        // The Haptic key is stored inverted: 0, which is also the value when the key is missing,
        // means vibration on, and 1 means off.
        if(Haptic == 0)
        {
            HapticButton.GetComponent<Image>().sprite = HapticOnImage;
            Core.Instance.haptic = true;
        }
        else{
            HapticButton.GetComponent<Image>().sprite = HapticOffImage;
            Core.Instance.haptic = false;
        }
        animator = GetComponent<Animator>();
        // Vegan always starts shown as off; if the stored flag is 1, ToggleVegan below flips the
        // local false to true, writes 1 back and swaps the sprite.
        VeganButton.GetComponent<Image>().sprite = VeganOffImage;
        // Calling the toggle instead of setting values keeps the mute bool, the saved key, the
        // volume and the sprite in step; this needs the audio manager's static players to exist
        // already.
        if (PlayerPrefs.GetInt("MusicMute") == 1)
        {
            ToggleMusic();
        }
        if (PlayerPrefs.GetInt("SoundMute") == 1)
        {
            ToggleSound();
        }
        if (PlayerPrefs.GetInt("Vegan") == 1)
        {
            ToggleVegan();
        }
    }

    /// <summary>
    /// turn on and off the menu
    /// </summary>
    public void MenuOn()
    {
        // A time scale of 0 stops scaled time, so physics and Time.deltaTime-driven logic halt
        // while the menu is open.
        Time.timeScale = 0;
        BlackFade.SetActive(true);
        // A zero transition time switches to the state at once.
        animator.CrossFade("OpenMenu", 0);
    }

    /// <summary>
    /// turn on and off the menu
    /// </summary>
    public void MenuOff()
    {
        Time.timeScale = 1;
        BlackFade.SetActive(false);
        animator.CrossFade("CloseMenu", 0);
    }

    /// <summary>
    /// turn vegan mode on and off
    /// </summary>
    public void ToggleVegan()
    {
        vegan = !vegan;
        // Saved before the branch, so the stored value matches the new state even when this runs
        // from Start.
        PlayerPrefs.SetInt("Vegan", Convert.ToInt32(vegan));
        if (vegan)
        {
            Core.Instance.VeganMaker();
            VeganButton.GetComponent<Image>().sprite = VeganOnImage;
            settingsInfo.GetComponent<Text>().text = "Vegan Mode Enabled";
            settingsInfo.Play("Appear");
        }
        else
        {
            Core.Instance.VeganOff();
            VeganButton.GetComponent<Image>().sprite = VeganOffImage;
            settingsInfo.GetComponent<Text>().text = "Vegan Mode Disabled";
            settingsInfo.Play("Appear");
        }
    }

    /// <summary>
    /// Turns vibration off with the same key and Core flag as ToggleHaptic, but shows no message
    /// and does not set HapticOverride.
    /// </summary>
    public void HapticDisable()
    {
        HapticButton.GetComponent<Image>().sprite = HapticOffImage;
        PlayerPrefs.SetInt("Haptic", 1);
        Core.Instance.haptic = false;
    }

    /// <summary>
    /// turn haptic mode on and off
    /// </summary>
    public void ToggleHaptic()
    {
        // Records that the player has changed vibration by hand; nothing in this class reads this
        // key.
        PlayerPrefs.SetInt("HapticOverride", 1);
        // The current state is read from PlayerPrefs instead of a field, so it stays in step with
        // HapticDisable and Start.
        int Haptic = PlayerPrefs.GetInt("Haptic", 0);
        if(Haptic == 0)
        {
            settingsInfo.GetComponent<Text>().text = "Vibration Disabled";
            settingsInfo.Play("Appear");
            HapticButton.GetComponent<Image>().sprite = HapticOffImage;
            PlayerPrefs.SetInt("Haptic", 1);
            Core.Instance.haptic = false;
        }
        else{
            settingsInfo.GetComponent<Text>().text = "Vibration Enabled";
            settingsInfo.Play("Appear");
            HapticButton.GetComponent<Image>().sprite = HapticOnImage;
            PlayerPrefs.SetInt("Haptic", 0);
            Core.Instance.haptic = true;
        }
    }


    /// <summary>
    /// toggle the on and off of the music
    /// </summary>
    public void ToggleMusic()
    {
        musicMute = !musicMute;
        PlayerPrefs.SetInt("MusicMute",Convert.ToInt32(musicMute));
        if (musicMute)
        {
            // Any nonzero value restores the audio manager's MusicMasterVolume instead of the
            // value passed, so passing 1 with a master volume of 0.8 sets both music players to
            // 0.8.
            Bralarel_AudioManager.SetMusicVolume(0);  
            MusicButton.GetComponent<Image>().sprite = MusicOffImage;
        }
        else
        {
            Bralarel_AudioManager.SetMusicVolume(1);  
            MusicButton.GetComponent<Image>().sprite = MusicOnImage;
        }
    }

    public void ToggleOneTouch()
    {
        bool ontouch;
        // The current state is taken from the button's sprite, so this works only while Start or
        // this method has set it to one of the two OneTouch sprites.
        if (OneTouchButton.GetComponent<Image>().sprite == OneTouchOnImage)
        {
            OneTouchButton.GetComponent<Image>().sprite = OneTouchOffImage;
            ontouch = false;
            settingsInfo.GetComponent<Text>().text = "Touch Anywhere Disabled";
            settingsInfo.Play("Appear");
        }
        else
        {
            OneTouchButton.GetComponent<Image>().sprite = OneTouchOnImage;
            ontouch = true;
            settingsInfo.GetComponent<Text>().text = "Touch Anywhere Enabled";
            settingsInfo.Play("Appear");
        }

        // Stored as 1 for on and 0 for off, the encoding that Start reads.
        PlayerPrefs.SetInt("OneTouch", ontouch ? 1 : 0);
    }


    /// <summary>
    /// toggle the on and off of the sound
    /// </summary>
    public void ToggleSound()
    {
        soundMute = !soundMute;
        PlayerPrefs.SetInt("SoundMute", Convert.ToInt32(soundMute));
        if (soundMute)
        {
            // Unlike music, the value is applied directly: the whoosh player gets half of it, and
            // SetSoundVolume also needs a GameObject named Monster in the scene.
            Bralarel_AudioManager.SetSoundVolume(0);  
            SoundButton.GetComponent<Image>().sprite = SoundOffImage;
        }
        else
        {
            Bralarel_AudioManager.SetSoundVolume(1);
            SoundButton.GetComponent<Image>().sprite = SoundOnImage;;
        }
    }

    /// <summary>
    /// reset all of the stats on the device in player prefs.
    /// </summary>
    public void ResetStats()
    {
        // This deletes all PlayerPrefs and rewrites only the ID and stat defaults, so the settings
        // keys used here read back at their defaults the next time Start runs. The game then
        // restarts, and MenuOff sets the time scale back to 1.
        BralarelSaveLoad.ResetStats();
        Core.Instance.Restart();
        MenuOff();
    }

    /// <summary>
    /// Switch between settings and meu on the menu screen
    /// </summary>
    public void SwitchToMenu()
    {
        SettingsParent.SetActive(false);
        MenuParent.SetActive(true);
    }

    /// <summary>
    /// Switch between settings and meu on the menu screen
    /// </summary>
    public void SwitchToSettings()
    {
        MenuParent.SetActive(false);
        SettingsParent.SetActive(true);
    }

    /// <summary>
    /// turn on and off the credits
    /// </summary>
    public void CreditsOn()
    {
        creditWindow.SetActive(true);
        creditWindow.GetComponent<Animator>().Play("Credits");
    }

    /// <summary>
    /// turn off the credits once done reading.
    /// </summary>
    public void CreditsDone()
    {
        creditWindow.SetActive(false);
    }
}
