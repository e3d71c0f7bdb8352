/*
 * Runs the title screen. Start hides the animatic and silences the effects source when the
 * SoundMute preference is 1. PlayVideo shows the animatic. Load and Skip hide the effects source,
 * show the transition overlay and start loading the Drift scene.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class FrontLogoLoad : MonoBehaviour
{
    Animator anim;
    public GameObject TransitionUI;
    public AudioSource audio;

    public GameObject animatic;
    public GameObject logo;
    public AudioSource sfx;
    int stage = 0;
    bool isLoading = false;

    // Use this for initialization
    void Start()
    {
      
        animatic.SetActive(false);
        if(PlayerPrefs.GetInt("SoundMute") == 1)
        {
            sfx.volume = 0f;
        }
        anim = gameObject.GetComponent<Animator>();
       
    }
	
	// Update is called once per frame
	void Update () {
        if (isLoading)
            return;

        if (Input.anyKeyDown)
        {
        }
    }

    public void PlayVideo()
    {
        animatic.SetActive(true);
        stage = 1;
    }

    public void Skip()
    {
        Load();
    }

    public void Load()
    {
        sfx.gameObject.SetActive(false);
        TransitionUI.SetActive(true);
        // Loading is asynchronous, so the transition overlay stays on screen while the scene
        // loads.
        SceneManager.LoadSceneAsync("Drift");
    }
}
