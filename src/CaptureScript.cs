using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

/// <summary>
/// Prepares a scene for screenshots by hiding some objects and collapsing others to zero scale.
/// </summary>
public class CaptureScript : MonoBehaviour
{
    public GameObject[] offs;
    public GameObject[] scales;
    public GameObject[] scalesz;

    // Use this for initialization
    void Start()
    {
        foreach (GameObject g in offs)
        {
            g.SetActive(false);
        }
        foreach(GameObject g in scalesz)
        {
            // Zero scale hides the object while leaving it active.
            g.transform.localScale = Vector3.zero;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
