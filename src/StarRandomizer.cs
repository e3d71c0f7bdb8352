/*
 * Each time the object is enabled, it shows one randomly chosen star sprite with its matching glow
 * and reports that index to the PlanetGenerator two levels up. Disabling hides them all again.
 */
using UnityEngine;

public class StarRandomizer : MonoBehaviour {

	public GameObject[] sprites;
	public GameObject[] glows;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnEnable(){
		// The integer Random.Range excludes its upper bound, so the index fits sprites. glows must
		// be at least as long.
		int rando = Random.Range(0, sprites.Length); 

		sprites[rando].SetActive(true);
		glows[rando].SetActive(true);
		transform.parent.parent.GetComponent<PlanetGenerator>().StarType(rando);
	}

	void OnDisable(){
		foreach (GameObject spr in sprites){
			spr.SetActive(false);
		}
		foreach (GameObject spr in glows){
			spr.SetActive(false);
		}
	}
}
