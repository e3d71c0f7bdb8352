using UnityEngine;

public class WhooshMaker : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Plays the whoosh when an object tagged "1second" enters this trigger.
	/// </summary>
	void OnTriggerEnter2D (Collider2D col) {
		if(col.gameObject.tag == "1second") {
			Bralarel_AudioManager.PlayWhoosh("Whoosh");
		}
	}
}
