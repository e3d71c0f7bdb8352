using UnityEngine;

public class camFollow : MonoBehaviour {

	GameObject drift;

	public float speed = 1f;
	// Use this for initialization
	void Start () {
		
		drift = GameObject.Find("Hero");

	}

	// Update is called once per frame
	void Update () {
		
		// speed is a per-frame Lerp fraction; 1 snaps exactly to Hero.
		transform.position = Vector3.Lerp(transform.position, drift.transform.position, speed);

	}
}
