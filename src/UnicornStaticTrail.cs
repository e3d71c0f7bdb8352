/*
 * Stretches objectHolder along y with the Hero body's speed, easing scale with SmoothDamp above
 * speed 10 and hiding it below. Input calls switch stretching off, shrinking it to zero, and back
 * on.
 */
using UnityEngine;

public class UnicornStaticTrail : MonoBehaviour {
    public GameObject target;
    public GameObject turnTarget;
    public Rigidbody2D hero;
    public float turnRate;


    public float scaleRate;
    public float followRate;

    private Vector3 dampvel;
    private Vector2 dampvel2;

    public ParticleSystem[] trails;
    bool trailing = true;
    public float stretchAmt = .025f;

    float dampturn;
    public GameObject objectHolder;

    private Vector3 targetScale;

    // Use this for initialization
    void Start () {
        // Any hero set in the Inspector is replaced by the body on the object named Hero.
        hero = GameObject.Find("Hero").GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {

        if(hero.velocity.magnitude> 10)
        {
            if (trailing)
            {
                // Example: speed 20 with stretchAmt 0.025 gives a target y scale of 0.5.
                targetScale = new Vector3(1, hero.velocity.magnitude * stretchAmt, 1);
            }

            // While trailing is off the target stays zero, so the trail shrinks smoothly instead
            // of vanishing.
            objectHolder.transform.localScale = Vector3.SmoothDamp(objectHolder.transform.localScale, targetScale, ref dampvel, scaleRate, 1000f, Time.deltaTime);
        }
        else
        {
            // Below the speed threshold the trail is hidden at once, without easing.
            objectHolder.transform.localScale = Vector3.zero;
        }
        
    }

    void Update()
    {
    }

   public void InputCheckDown()
    {
            trailing = false;
            targetScale = Vector3.zero;
    }

    public void InputCheckUp()
    {
            trailing = true;
        // Starting again from zero makes the trail grow back through SmoothDamp.
        objectHolder.transform.localScale = Vector3.zero;
    }
}
