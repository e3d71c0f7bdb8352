/*
 * Breakable crate that takes its look from the current skin, pushes the rocket away on impact and
 * breaks into new spawns at its boxPoints. Intro crates bounce the rocket, break after a delay and
 * stay out of the pool. Other crates break at once, spin when reset and return to the pool when
 * deactivated.
 */
using UnityEngine;

public class Crate : MonoBehaviour
{
    public GameObject boxSprite;
    public SpriteRenderer bSprite;          //The sprite we're going to change
    public Sprite origSprite;
    public GameObject boxShards;
    public GameObject[] boxPoints;
    public Collider2D collide;
    public bool IntroCrate;
    public ParticleSystem impact;
    public GameObject logo;

    private SkinChanger skinChanger;

    private Color particleColor;

    public DestroyedEffect shards;

    // Start is called before the first frame update
    void Start()
    {
        Reset();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SkinUpdate()
    {
        skinChanger = GameObject.Find("SkinChanger").GetComponent<SkinChanger>();
        bSprite.sprite = skinChanger.skinEntries[skinChanger.skinID].crateSprite;

        particleColor = skinChanger.skinEntries[skinChanger.skinID].crateColor;

        // The logo is shown only while the skin uses the crate's original sprite.
        if(bSprite.sprite == origSprite)
        {
            logo.SetActive(true);
        }
        else
        {
            logo.SetActive(false);
        }
    }

    public void Reset()
    {

        // Destroyed and both collision paths play this shared effect, so it is found here.
        shards = GameObject.Find("Destroyed").GetComponent<DestroyedEffect>();

        SkinUpdate();

        // Clears leftover spin before the impulse below, so a reused crate always starts with a
        // spin drawn from 15 to 25.
        gameObject.GetComponent<Rigidbody2D>().angularVelocity = 0;
        boxSprite.SetActive(true);
        collide.isTrigger = false;

        if (IntroCrate == false)
        {
            gameObject.GetComponent<Rigidbody2D>().AddTorque(Random.Range(15.0f, 25.0f), ForceMode2D.Impulse);
        }
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "rocket")
        {
            impact.gameObject.transform.position = coll.contacts[0].point;
            impact.Play();

            if (IntroCrate == true)
            {
                //Let rocket know we're coming up
                coll.gameObject.SendMessage("CrateStart", gameObject);

                StartCoroutine(FunctionHelper.WaitAndDo(0.4f, () =>
                {
                }));
                // Crate minus rocket, negated, pushes the rocket away. With the rocket one unit
                // below, (0, 1) times -0.75 gives a downward impulse of 0.75.
                Vector2 force = transform.position - coll.transform.position;
                Bralarel_AudioManager.PlaySoundClip("MeteorBounce");
                coll.gameObject.GetComponent<Rigidbody2D>().AddForce(force * -0.75f, ForceMode2D.Impulse);


                // The crate breaks 0.6 seconds after the bounce, and the spawn and deactivation
                // wait a further 0.05 seconds.
                StartCoroutine(FunctionHelper.WaitAndDo(0.6f, () =>
                {
                    Bralarel_AudioManager.PlaySoundClip("Crash");
                    boxSprite.SetActive(false);
                    
                    //particleSystem execute
                    shards.Activate(particleColor, transform.position);

                    StartCoroutine(FunctionHelper.WaitAndDo(0.05f, () =>
                    {
                        //Spawn Control execute spawns line
                        SpawnControl.Instance.BoxBrokenSpawn(boxPoints);

                        //destroy box
                        gameObject.SetActive(false);

                    }));
                }));
            }


            else
            {

                Vector2 force = transform.position - coll.transform.position;
                // A normal crate shoves the rocket more than three times as hard as the intro
                // crate: 2.5 against 0.75.
                coll.gameObject.GetComponent<Rigidbody2D>().AddForce(force * -2.5f, ForceMode2D.Impulse);

                Bralarel_AudioManager.PlaySoundClip("Crash");
                boxSprite.SetActive(false);

                //particleSystem execute
                shards.Activate(particleColor, transform.position);

                StartCoroutine(FunctionHelper.WaitAndDo(0.05f, () =>
                {
                    //Spawn Control execute spawns line
                    SpawnControl.Instance.BoxBrokenSpawn(boxPoints);

                    //destroy box
                    gameObject.SetActive(false);

                }));
            }
        }
    }

    public void Destroyed()
    {
        // Turned into a trigger so the crate stops blocking bodies while it breaks, as when a bomb
        // blast sends it Destroyed.
        collide.isTrigger = true;
        if (bSprite.isVisible)
        {
            Bralarel_AudioManager.PlaySoundClip("Crash");
        }

        SpawnControl.Instance.BoxBrokenSpawn(boxPoints);

        shards.Activate(particleColor, transform.position);

        gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        // Refreshes the skin on every activation, so crates taken from the pool match a skin
        // chosen while they were inactive.
        SkinUpdate();
    }


    private void OnDisable()
    {
        // Only non-intro crates go back to the pool; the intro crate just stays inactive.
        if (IntroCrate == false)
        {
            Basic_OBJ_Pool.Instance.returnObject(PoolObjectTypes.Crates, gameObject);
        }
    }
}
