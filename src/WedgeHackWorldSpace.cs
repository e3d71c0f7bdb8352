using UnityEngine;

/// <summary>
/// Moves this object to xMove on a screen exactly 2436 pixels tall; any other height keeps its
/// scene position.
/// </summary>
public class WedgeHackWorldSpace : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		if (Screen.height == 2436) {
			this.transform.position = new Vector3 (xMove, this.transform.position.y, this.transform.position.z);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public float xMove;
}
