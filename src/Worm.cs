/*
 * Steers a worm that keeps moving forward and turns gradually toward targets found by a circle
 * cast around its head probe. It picks a new target every 6 seconds, on arrival and after eating.
 * Food-tagged objects it hits are eaten, and may spawn a drifting poop. A rocket is knocked away,
 * and mountains and crates are told they were destroyed.
 */
using UnityEngine;

public class Worm : MonoBehaviour
{

    Transform target;
    public float setMoveSpeed;
    private float moveSpeed;
    public SpriteRenderer headSprite;
    public GameObject headProbe;
    public LayerMask layers;
    public ParticleSystem eatEffect;
    GameObject[] corners;
    GameObject hero;
    Animator anim;

    public GameObject[] flanks;

    public SpriteRenderer tail;
    public SpriteRenderer headCheck;
    public ParticleSystem poopEffect;


    public SkinnedMeshRenderer[] meshes;
    public SpriteRenderer[] antennas;

    // Use this for initialization
    void Awake()
    {
        hero = GameObject.Find("Hero");
        corners = GameObject.FindGameObjectsWithTag("bounce");
        anim = this.gameObject.GetComponent<Animator>();
    }

    void OnDisable()
    {
        CancelInvoke();
    }

    void OnEnable()
    {
        CancelInvoke();
        // CancelInvoke first keeps repeated enables from stacking several 6-second retarget
        // timers. The worm also registers itself as the hero's active worm.
        InvokeRepeating("NewTarget", 6f, 6f);
        hero.GetComponent<Hero>().activeWorm = this.gameObject;
    }

    public void SkinUpdate()
    {
        // Reads the current skin back from SkinChanger, which sends SkinUpdate to its intro worms
        // whenever the display refreshes.
        SkinChanger sk = GameObject.Find("SkinChanger").GetComponent<SkinChanger>();
        foreach(SkinnedMeshRenderer m in meshes)
        {
            m.material = sk.skinEntries[sk.skinID].wormHead;
        }
        foreach(SpriteRenderer spr in antennas)
        {
            spr.sprite = sk.skinEntries[sk.skinID].wormAntenna;
        }
    }

    // Update is called once per frame
    void Update()
    {

        // Beyond 200 units from the hero, speed triples so the worm catches up.
        if (Vector2.Distance(this.transform.position, hero.transform.position) > 200f)
        {
            moveSpeed = setMoveSpeed * 3f;

        }
        else
        {
            moveSpeed = setMoveSpeed;
        }


        if (target != null)
        {
            this.transform.Translate(this.transform.right * moveSpeed * Time.deltaTime, Space.World);

            Vector2 dir = (Vector2)target.transform.position - (Vector2)this.transform.position; //find direction
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg; // angle
            Quaternion targetR = Quaternion.Euler(0, 0, angle); //determine angle rotation for target at that time
            // Lerp with deltaTime * 1.25 closes part of the remaining angle each frame, so the
            // worm curves toward the target instead of snapping.
            this.transform.rotation = Quaternion.Lerp(this.transform.rotation, targetR, Time.deltaTime * 1.25f); // turn gradually.

            // Within 1 unit of the target, a new one is picked at once.
            if (Vector3.Distance(this.transform.position, target.transform.position) <= 1f) //if arrived, assign new target
            {
                NewTarget();

            }
        }
        else  //if no target, SPEEEEEEEEED
        {
                this.transform.Translate(this.transform.right * moveSpeed * Time.deltaTime, Space.World);
        }


    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "1second" || col.gameObject.tag == "star" || col.gameObject.tag == "spoiled" || col.gameObject.tag == "poop" || col.gameObject.tag == "spicy" || col.gameObject.tag == "sweet" || col.gameObject.tag == "Coin")
        {
            eatEffect.gameObject.transform.position = col.gameObject.transform.position;
            eatEffect.Play();
            col.gameObject.SetActive(false);
            if (Core.Instance.CurrentGameState != GameState.UnicornMode)
            {
                // A poop spawns only while the tail or head is being rendered, and never in
                // UnicornMode.
                if (this.tail.isVisible || this.headCheck.isVisible)
                {
                    GameObject poop = SpawnControl.Instance.SpawnDriftPoops();
                    poop.transform.position = this.tail.gameObject.transform.position;
                    poopEffect.Play();
                    Bralarel_AudioManager.PlaySoundClip("Launch1");
                }
            }
            NewTarget();
        }

        if (col.gameObject.tag == "rocket")
        {
            Vector2 dir = ((Vector2)this.transform.position - (Vector2)col.transform.position); 
            // dir points from the rocket to the worm, so the negative factor pushes the rocket
            // away. It is not normalized, so the push grows with distance. Rocket at (0,0) and
            // worm at (2,0) gives a force of (-31,0).
            col.gameObject.GetComponent<Rigidbody2D>().AddForce(dir * -15.5f, ForceMode2D.Impulse);
            hero.GetComponent<Hero>().BounceFromWorm();
            Bralarel_AudioManager.PlaySoundClip("WormBounce");
            anim.Play("bounce");
            foreach (GameObject flank in flanks)
            {
                flank.SendMessage("ReactBack");
            }
        }
        if(col.gameObject.tag == "mountain" || col.gameObject.tag == "crate")
        {
            // DontRequireReceiver lets objects without a Destroyed handler be hit without an
            // error.
            col.gameObject.SendMessage("Destroyed", SendMessageOptions.DontRequireReceiver);
            Bralarel_AudioManager.PlaySoundClip("Crash");
        }
    }

    public void ReactForward()
    {
        StartCoroutine(FunctionHelper.WaitAndDo(0.5f, () =>
        {
            anim.Play("bounce");
        }));
    }

   

    private void NewTarget()
    {
        

        // A zero direction makes the cast act as a radius-80 overlap around the head probe,
        // limited to the given layers.
        RaycastHit2D[] hits = Physics2D.CircleCastAll(headProbe.transform.position, 80f, Vector2.zero, 80, layers);

        float farDis = 0f;
        int whichHit = 0;

        if (hits.Length > 0)
        {
            for (int i = 0; i < hits.Length; i++)
            {
                //find the farthest object attached to a valid layer.
                float dis = Vector2.Distance(this.transform.position, hits[i].transform.position);
                // Ignores hits within 8 units and keeps the farthest one. Distances 5, 20 and 50
                // pick 50. If every hit is within 8, whichHit stays 0 and the first hit is used.
                if(dis > 8f)
                {
                    if (dis > farDis)
                    {
                        farDis = dis;
                        whichHit = i;
                    }
                }
            }

            target = hits[whichHit].transform; //assigns a new target if applicable
        }
        else
        {
            // With nothing in range, the worm heads for a random object tagged "bounce" and tries
            // the cast again in 2 seconds.
            target = corners[Random.Range(0, corners.Length)].transform;
            Invoke("NewTarget", 2.0f);
            
        }
        
    }

    void KeepGoingCheck()
    {
        if (!headSprite.isVisible) //if head is not in camera view
        {

        }
    }
}
