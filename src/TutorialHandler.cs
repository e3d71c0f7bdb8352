/*
 * Shows tutorial messages through a singleton: StartTutorial uses the Tutorials enum value as an
 * index into TutorialEntries, freezes time and opens the message; ButtonClicked plays the exit
 * animation, and readyToDelete hides the entry, restores time and saves First as false.
 * TutorialEntries must be ordered to match the enum values, and Instance is only set once Start
 * has run.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TutorialEntry
{
  public Tutorials TutType;
  public GameObject MessageObject;
  public TutorialButtons NextButtonType;
}

public class TutorialHandler : MonoBehaviour {
    
  public static TutorialHandler Instance;
  int ActiveMessage;
  public TutorialEntry[] TutorialEntries;
  public GameObject[] nextButtons;
  Animator anim;
  GameObject SpecialPowerMeter;

  void Start() {
    anim = this.gameObject.GetComponent<Animator>();
    Instance = this;
  }

  public void ButtonClicked() {
    deleteInitTutorial();  
  }

  public void StartTutorial(Tutorials tutorialIndex)
    {
        ActiveMessage = (int)tutorialIndex;
        Bralarel_AudioManager.PlaySoundClip("SmallWin");
        Time.timeScale = 0f;
        TutorialEntries[ActiveMessage].MessageObject.SetActive(true);
        anim.Play("Open_Tutorial_Message");
    }

    void deleteInitTutorial()
    {
        anim.Play("Exit_Tutorial");
        Bralarel_AudioManager.PlaySoundClip("Button");
    }

    void readyToDelete()
    {
        TutorialEntries[ActiveMessage].MessageObject.SetActive(false);
        Time.timeScale = 1;

        BralarelSaveLoad.SaveBool("First", false);

    }
}
