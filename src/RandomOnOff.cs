/*
 * On start, deactivates its object for rolls 71 to 99, 29 in 100.
 */
using UnityEngine;

public class RandomOnOff : MonoBehaviour {

    void Start () {

        float test = Random.Range(0, 100);

        if(test > 70)
        {
            this.gameObject.SetActive(false);
        }
	}
    void Update () {
	
	}
}
