using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class LocalizedFont : MonoBehaviour
{
    public Font[] fonts;

    public LocalizedFont()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        // Needs a Text on the same object; fontValue indexes fonts, so every language's font index
        // must exist in this array.
        Text txt = GetComponent<Text>();
        txt.font = fonts[LocalizationManager.Instance.fontValue];
    }

    // Update is called once per frame
    void Update()
    {
    }
}
