/*
 * Gives each instance a random look at start: an optional random yaw on toRotate, and an Animator
 * whose speed is scaled by a factor drawn between min and max.
 */
using UnityEngine;

public class AnimRandomizer : MonoBehaviour {

    public float min;
    public float max;
    private Animator anim;
    private int state;

    public GameObject toRotate;

	// Use this for initialization
	void Start () {
	if(toRotate != null)
        {
            toRotate.transform.localRotation = Quaternion.Euler(0, Random.Range(0f, 360f),0);
        }
        anim = GetComponent<Animator>();
        if(anim != null)
        {
            anim.speed = anim.speed * Random.Range(min, max);
        }
	}
	
}
