/*
 * Fills a UI Text from the LocalizationManager keys, using the numeric key string as a one-based
 * index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class LocalizedText : MonoBehaviour
{
    public Font[] fonts;
    public string key;

    public int keyVal;

    // Start is called before the first frame update
    void Start()
    {
        keyVal = int.Parse(key);
        Text txt = GetComponent<Text>();
        // Key "1" reads keys[0].
        txt.text = LocalizationManager.Instance.keys[keyVal - 1];

    }
}
