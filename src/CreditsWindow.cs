using UnityEngine;

public class CreditsWindow : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Deactivating hides the window and stops its updates until reactivated elsewhere.
    /// </summary>
    public void Done()
    {
        gameObject.SetActive(false);			    // Close Credits window
    }
}
