using UnityEngine;
using UnityEngine.SceneManagement;

public class AllYouCanEat : MonoBehaviour
{
    public GameObject ayceBar;  // in main scene, the button at bottom of screen to open AYCE window
    public GameObject ayceWindow;  // AYCE window to appear when button is tapped, to be bought  
    public Animator buyWindow; // Purchasing window

    private void Start()
    {
        // Once the mode is unlocked, the bar is hidden on every scene start, so the purchase
        // window can no longer be opened from the main screen.
        if(PersistProg.AYCE_Unlocked)
        {
            ayceBar.SetActive(false);
        }

    }


    public void CloseButton() // make window for buying disappear, when close button in the window is pressed
    {
        ayceWindow.SetActive(false);
    }

    public void BarTapped() // give player window for AYCE mode interface, on bar in main screen
    {
        Bralarel_AudioManager.PlaySoundClip("SmallWin");
        ayceWindow.SetActive(true);
    }

    public void PackBought()  // when buy button is pressed
    {
        ayceWindow.SetActive(false);
        ayceBar.SetActive(false);
        // The unlock flag is set before SaveData so that the saved state includes it. The skin
        // display is refreshed last, and this needs an active object named "SkinChanger" in the
        // scene.
        PersistProg.AYCE_Unlocked = true;
        SerializeSaveLoad.Instance.SaveData();  // Unlock ayce and save
        GameObject.Find("SkinChanger").GetComponent<SkinChanger>().UpdateDisplay();
    }

}
