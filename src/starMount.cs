using UnityEngine;

/// <summary>
/// Moves this object under the Hero so it moves with the hero.
/// </summary>
public class starMount : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject hero = GameObject.Find("Hero");
		transform.parent = hero.transform;

	}
}
