using UnityEngine;

public class AndroidCheckAndDisable : MonoBehaviour {

	// Use this for initialization
	void Start () {
#if UNITY_ANDROID
        this.gameObject.SetActive(false);
#endif
    }
	
	
}
