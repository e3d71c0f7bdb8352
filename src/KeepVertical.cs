using UnityEngine;

public class KeepVertical : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Resets rotation every frame to Euler(0,1,0), a one-degree turn about y.
        transform.rotation = Quaternion.Euler(Vector3.up);
	}
}
