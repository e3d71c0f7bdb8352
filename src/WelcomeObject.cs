using UnityEngine;

/// <summary>
/// The welcome popup. Core hands it the popup and its texts on every scene load and calls PopUp;
/// it lives across scene loads so that ready, set by Core after a long absence, is kept.
/// </summary>
public class WelcomeObject : MonoBehaviour
{
    public GameObject PopUpUI;
    public GameObject PopUpUIFirstText;
    public GameObject PopUpUIReturningText;
    public GameObject PopUpUIFirstText2;
    public GameObject PopUpUIReturningText2;
    public bool ready;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Shows the first-time texts on the very first open, the returning texts once ready is set,
    /// and nothing otherwise.
    /// </summary>
    public void PopUp()
    {
        bool first = PlayerPrefs.GetInt("Welcomed", 0) == 0;
        if (!first && !ready)
        {
            return;
        }
        PopUpUI.SetActive(true);
        PopUpUIFirstText.SetActive(first);
        PopUpUIFirstText2.SetActive(first);
        PopUpUIReturningText.SetActive(!first);
        PopUpUIReturningText2.SetActive(!first);
        PlayerPrefs.SetInt("Welcomed", 1);
        ready = false;
    }
}
