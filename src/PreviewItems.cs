/*
 * Makes a preview object bob: bobber eases toward a target that flips between heights +range and
 * −range every speed seconds while its z rotation eases between ±targAng.
 */
using UnityEngine;

public class PreviewItems : MonoBehaviour
{

    public float range;
    public float speed;
    public GameObject bobber;
    Vector2 upTarg;
    public float targAng;
    Vector2 dampvel = new Vector2(0, 0);

    float damprot;
    public Sprite[] sprites;
    public bool food = true;

    void Start()
    {
        Reset();
    }

    public void Reset()
    {
        if (food)
        {
        }

        int ran = Random.Range(0, 10);
        // Each sign is flipped half the time (rolls 5–9), so instances start in different phases.
        if (ran > 4)
            range = -range;

        int ang = Random.Range(0, 10);
        if (ang > 4)
            targAng = -targAng;

        Bounce();
    }

    void Update()
    {

        bobber.transform.position = Vector2.SmoothDamp(bobber.transform.position, upTarg, ref dampvel, speed, 1000, Time.deltaTime);
        float rot = Mathf.SmoothDampAngle(bobber.transform.eulerAngles.z, targAng, ref damprot, speed, 1000, Time.deltaTime);
        bobber.transform.rotation = Quaternion.Euler(bobber.transform.eulerAngles.x, bobber.transform.eulerAngles.y, rot);
    }

    void Bounce()
    {
        // Reschedules itself, so the flip repeats every speed seconds.
        Invoke("Bounce", speed);
        range = range * -1;
        targAng = targAng * -1;
        // Only y changes; x is the bobber's current x.
        upTarg = new Vector2(bobber.transform.position.x, range);
    }
}
