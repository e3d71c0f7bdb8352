using UnityEngine;

/// <summary>
/// While a rocket is inside this trigger the game runs at quarter speed; leaving puts it back to
/// normal.
/// </summary>
public class TimeSlowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D coll){
		if(coll.gameObject.tag == "rocket") {
			// timeScale is global, so this slows every object in the game, not only the rocket.
			Time.timeScale = 0.25f;
		}
	}

	void OnTriggerExit2D (Collider2D coll){
		if(coll.gameObject.tag == "rocket") {
			Time.timeScale = 1f;
		}
	}
}
