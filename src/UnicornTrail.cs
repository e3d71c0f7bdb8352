/*
 * Detaches a trail and each frame moves it to target, smoothed when followRate is positive and
 * snapped otherwise, while easing its z rotation toward turnTarget's.
 */
using UnityEngine;

public class UnicornTrail : MonoBehaviour {
    public GameObject target;
    public GameObject turnTarget;

    public float turnRate;
    public float followRate;

    private Vector2 dampvel;

    public ParticleSystem[] trails;

    float dampturn;

    // Use this for initialization
    void Start () {
        if (turnTarget == null)
        {
            turnTarget = target;
        }
        // Unparenting keeps the trail from inheriting target's movement.
        transform.parent = null;
    }

    void Update()
    {
        if (followRate > 0)
        {
            transform.position = Vector2.SmoothDamp(transform.position, target.transform.position, ref dampvel, followRate, 1000f, Time.deltaTime);
        }
        else
        {
            transform.position = target.transform.position;
        }

        // SmoothDampAngle takes the shorter way around, so going from 350 to 10 degrees turns 20
        // degrees rather than 340.
        float angle = Mathf.SmoothDampAngle(transform.eulerAngles.z, turnTarget.transform.eulerAngles.z, ref dampturn, turnRate, 1000f, Time.deltaTime);
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, angle);
    }
}
