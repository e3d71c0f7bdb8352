/*
 * Fills a Text with the store's localized price for the pack id. It retries each frame while the
 * text is empty and removes this component once any text appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateIAPPrice : MonoBehaviour {

    public string AYCE_ID = "com.Bralarel.YummyYum.AYCE";

	// Use this for initialization
	void Start () {
        GetComponent<Text>().text = string.Empty;
    }
	
	// Update is called once per frame
	void Update () {
        
        // GetPrice returns empty while the store is not ready and the device is online, so polling
        // continues; offline it returns a message, which ends polling.
        if (GetComponent<Text>().text == string.Empty)
        {
            string p = IAPManager.Instance.GetPrice(AYCE_ID);
            GetComponent<Text>().text = p;
        }
        else
        {
            Destroy(this);
        }
    }
}
