/*
 * Moves a UI element up and down and rocks it between two angles. Reset picks a random sprite when
 * food is set, randomly flips the starting directions and restarts the Bounce cycle. Bounce
 * re-schedules itself every speed seconds and flips the targets, and Update eases toward them each
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bobbing : MonoBehaviour {
    
    public float range;
    public float speed;
    public RectTransform bobber;

    private Vector2 upTarg;
    public float targAng;

    private Vector2 dampvel = new Vector2();
    private float damprot;

    public Sprite[] sprites;

    public bool food = true;

    // Use this for initialization
    void Start () {
        Reset();
    }
    
    public void Reset() {
        if (food)
            bobber.gameObject.GetComponent<Image>().sprite = sprites[Random.Range(0,sprites.Length)];

        // Random.Range with ints excludes the maximum, so values run 0 to 9 and 5 of the 10 (5 to
        // 9) flip the direction.
        if (Random.Range(0,10) > 4)
            range = -range;

        if (Random.Range(0,10) > 4)
            targAng = -targAng;

        // Cancels any pending Bounce so that calling Reset again does not leave two overlapping
        // cycles.
        CancelInvoke("Bounce");
        Bounce();
    }
	
	// Update is called once per frame
	void Update () {
        // The smoothing time equals the Bounce period, so the element is still easing toward one
        // target when the next flip arrives.
        bobber.anchoredPosition = Vector2.SmoothDamp(bobber.anchoredPosition, upTarg, ref dampvel, speed, 1000f, Time.deltaTime);

        float ang = Mathf.SmoothDampAngle(bobber.eulerAngles.z, targAng, ref damprot, speed, 1000f, Time.deltaTime);
        bobber.rotation = Quaternion.Euler(bobber.eulerAngles.x, bobber.eulerAngles.y, ang);
    }

    void Bounce() {
        Invoke("Bounce", speed);
        range *= -1f;
        targAng *= -1f;
        // Keeps the current x so only the vertical offset alternates; with range 20 the targets go
        // -20, 20, -20 on successive calls.
        upTarg = new Vector2(bobber.anchoredPosition.x, range);
        
    }
}
