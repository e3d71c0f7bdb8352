using UnityEngine;

public class Restore : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Needs an IAPManager to have set Instance in its Awake first.
    /// </summary>
    public void Click() {
        IAPManager.Instance.RestorePurchases();
    }
}
