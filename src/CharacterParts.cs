/*
 * Makes a detached part follow target's position and smoothly copy turnTarget's z rotation, which
 * is target's when none is assigned.
 */
using UnityEngine;

public class CharacterParts : MonoBehaviour {
    public GameObject target;
    public GameObject turnTarget;
    public float turnRate;
    public float followRate;

    private Vector2 dampvel;
    private float dampturn;

    // Use this for initialization
    void Start () {
        if(turnTarget == null)
        {
            turnTarget = target;
        }
        // Unparenting keeps the part from inheriting target's movement, so only the code below
        // moves it.
        transform.parent = null;
    }

    void Update()
    {
        // A zero followRate snaps each frame; a positive one is smoothed in FixedUpdate; a
        // negative one never moves the part.
        if (followRate == 0)
        {
            transform.position = target.transform.position;
        }
    }

    void FixedUpdate()
    {
        if (followRate > 0)
        {
            transform.position = Vector2.SmoothDamp(transform.position, target.transform.position, ref dampvel, followRate, 1000f, Time.deltaTime);
        }

        float angle = Mathf.SmoothDampAngle(transform.eulerAngles.z, turnTarget.transform.eulerAngles.z, ref dampturn, turnRate, 1000f, Time.deltaTime);
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, angle);
    }
	
	
}
