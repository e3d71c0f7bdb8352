/*
 * Runs a pooled obstacle that takes two rocket hits: the first cracks it and the second smashes
 * it. Reset picks a random size and a plain or monster look, then SkinChange copies sprites and
 * particle colour from the shared SkinChanger. On the smashing hit, a monster in normal modes
 * bites the rocket and sends it Death. Otherwise Destroyed plays the shard effect and deactivates
 * the object, and OnDisable clears its state and hands it back to the pool.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class Asteroid : MonoBehaviour
{
    public Rigidbody2D rig;
    public ParticleSystem impact;
    public GameObject mesh;
    public GameObject[] types;
    public Material[] crackMats;
    private float move1;
    private float move2;

    public GameObject destruct;
    public GameObject monstDestruct;
    public MeshRenderer asteroid;
    public ParticleSystem[] swear;
    public Animator monsterAnim;
    public Animator impactAnim;
    private bool monster;
    public ParticleSystem monsterBones;
    public GameObject monsterMesh;
    public Text chatterText;
    public GameObject DeathObj;
    public GameObject butt;
    public GameObject cracked;

    public ParticleSystem shards;

    /// <summary>
    /// Hits left before a rocket smashes it. A hit at 1 cracks the asteroid and drops this to 0,
    /// and the next hit at 0 smashes it. OnDisable sets it back to 1.
    /// </summary>
    private int health = 1;

    public SpriteRenderer basicSprite;
    public SpriteRenderer monsterSprite;
    public SpriteRenderer crackSprite;

    private SkinChanger skinChanger;

    public GameObject eyes;

    private Color particleColor;

    public DestroyedEffect shard;
    public DestroyedEffect boneShard;

    void Awake()
    {   
        skinChanger = GameObject.Find("SkinChanger").GetComponent<SkinChanger>();
    }

    // Start is called before the first frame update
    void Start()
    {
        types[0].SetActive(false);
        Reset();   
    }

    public void AsteroidSwap()
    {
    }

    void Chatter()
    {

        // Lines show only while the monster sprite is on a camera, but the next call is scheduled
        // either way. The loop keeps running until CancelInvoke in OnDisable or in the bite path
        // stops it.
        if (monsterSprite.isVisible)
        {
            string[] chatList = new string[] { "Hey C'mere!", "psst!", "Yummmm", "Grrrrr" };
            chatterText.text = chatList[Random.Range(0, chatList.Length)];
            monsterAnim.Play("Talk");
        }
        Invoke("Chatter", 5);
    }

    public void SkinChange()
    {
        shard = GameObject.Find("Destroyed").GetComponent<DestroyedEffect>();
        boneShard = GameObject.Find("BonesDestroyed").GetComponent<DestroyedEffect>();
        skinChanger = GameObject.Find("SkinChanger").GetComponent<SkinChanger>();

        // The colour and all three sprites come from the same skinEntries entry at skinID, so
        // whatever skin is selected when this runs is the one applied.
        particleColor = skinChanger.skinEntries[skinChanger.skinID].astColor;

        ParticleSystem.MainModule PSmain = impact.main;
        PSmain.startColor = particleColor;

        basicSprite.sprite = skinChanger.skinEntries[skinChanger.skinID].astBasic;
        monsterSprite.sprite = skinChanger.skinEntries[skinChanger.skinID].astMonster;
        crackSprite.sprite = skinChanger.skinEntries[skinChanger.skinID].astCrack;
    }

    public void Reset()
    {
        gameObject.GetComponent<Collider2D>().isTrigger = false;

        impact.Stop();
        move1 = Random.Range(-8, 8);
        move2 = Random.Range(-8, 8);

        // The integer Range above excludes its top, so each move value is a whole number from -8
        // to 7; this float Range gives a uniform scale from 1.25 to 2.
        float randoScale = Random.Range(1.25f, 2f);
        transform.localScale = new Vector3(randoScale, randoScale, randoScale);

        monsterAnim.gameObject.SetActive(true);
        monsterAnim.Play("Basic");
        // A bite moves the animator under the asteroid, so it is put back under the monster sprite
        // with its fixed local pose before the next use.
        monsterAnim.gameObject.transform.parent = monsterSprite.gameObject.transform;
        monsterAnim.gameObject.transform.localRotation = Quaternion.Euler(-319.036f, 108.525f, -59.9f);
        monsterAnim.gameObject.transform.localScale = new Vector3(1.704f, 1.704f, 1.704f);
        monsterAnim.gameObject.transform.localPosition = new Vector3(-0.1537f, -0.0113f, -0.0034f);

        // Values 0 to 4 are possible and only 3 makes a monster, so about one asteroid in five is
        // a monster.
        int rando = Random.Range(0, 5);

        if (rando == 3)
        {
            monster = true;
            eyes.SetActive(true);
            basicSprite.gameObject.SetActive(false);
            monsterSprite.gameObject.SetActive(true);
            Invoke("Chatter", 5);
        }
        else
        {
            monster = false; 
            basicSprite.gameObject.SetActive(true);
            monsterSprite.gameObject.SetActive(false);          
        }

        SkinChange();
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {

        shard = GameObject.Find("Destroyed").GetComponent<DestroyedEffect>();

        // Contacts can be empty, so the impact burst is only moved and played when there is a
        // contact point.
        if (coll.contacts.Length>0)
        {
            impact.gameObject.transform.position = coll.contacts[0].point;
            impact.Play();
        }


        if (coll.gameObject.tag == "rocket")
        {
            if (health == 0)
            {
                PersistProg.SmashCount++;
                if (monster)
                {
                    // In Unicorn and Spicy modes a monster breaks like a plain asteroid instead of
                    // biting.
                    if (Core.Instance.CurrentGameState != GameState.UnicornMode && Core.Instance.CurrentGameState != GameState.SpicyMode)
                    {

                        // Hiding the monster sprite below would also hide its children, so the
                        // animator is moved under the asteroid first to keep the bite visible.
                        monsterAnim.gameObject.transform.parent = gameObject.transform;
                        monsterAnim.gameObject.transform.rotation = Quaternion.Euler(-41.652f, 101.066f, -85.685f);
                        monsterAnim.Play("Bite");

                        monsterSprite.gameObject.SetActive(false);
                        crackSprite.gameObject.SetActive(false);

                        shard.Activate(particleColor, transform.position);

                        // Both calls go through SendMessage, so the rocket needs methods with
                        // these names; Death is told the hazard was MonsterMeteor.
                        coll.gameObject.SendMessage("StopThere");

                        eyes.SetActive(false);

                        Bralarel_AudioManager.PlaySoundClip("Crash");
                        coll.gameObject.SendMessage("Death", "MonsterMeteor");
                        StartCoroutine(FunctionHelper.WaitAndDo(0.15f, () =>
                        {
                            
                        }));

                        // The asteroid stays active through the bite, so the chatter loop has to
                        // be stopped here rather than by OnDisable.
                        CancelInvoke();
                        StartCoroutine(FunctionHelper.WaitAndDo(0.5f, () =>
                        {
                            
                            Instantiate(DeathObj, butt.transform.position, transform.rotation);
                        }));
                    }

                    else
                    {
                        Destroyed();
                    }
                }
                else
                {
                    Destroyed();
                }
            }
            else
            {
                // Cracking hit: health drops to 0, shards and the crack sprite show the damage,
                // and a monster also plays all of its sweat effects.
                health--;
                shards.Play();
                Bralarel_AudioManager.PlaySoundClip("Crack");
                impactAnim.Play("Hit");
                crackSprite.gameObject.SetActive(true);

                if (monster)
                {
                    foreach (ParticleSystem sweat in swear)
                    {
                        sweat.Play();
                    }
                }
            }

        }
    }

    public void Destroyed()
    {        
        // Sound and effects play only if the shown sprite is on a camera; an off-screen asteroid
        // is deactivated silently.
        if (monster == true && monsterSprite.isVisible)
        {
            Bralarel_AudioManager.PlaySoundClip("Crash");
            monsterSprite.gameObject.SetActive(false);
            crackSprite.gameObject.SetActive(false);

            boneShard.Activate(Color.white, transform.position);
            shard.Activate(particleColor, transform.position);
        }
        else if (basicSprite.isVisible)
        {
            basicSprite.gameObject.SetActive(false);
            crackSprite.gameObject.SetActive(false);
            Bralarel_AudioManager.PlaySoundClip("Crash");
            shard.Activate(particleColor, transform.position);
        }

        monster = false;
        // Deactivating runs OnDisable, which resets the asteroid and returns it to the pool.
        gameObject.SetActive(false);
    }

    void Kill()
    {       
        Destroy(destruct);
        gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {

    }

    private void OnDisable()
    {
        // Runs on every deactivation, so leftover chatter, trigger state, sprites and health do
        // not carry over into the object's next use from the pool.
        CancelInvoke("Chatter");
        gameObject.GetComponent<Collider2D>().isTrigger = false;
        monsterAnim.gameObject.SetActive(true);
        basicSprite.gameObject.SetActive(false);
        monsterSprite.gameObject.SetActive(false);
        crackSprite.gameObject.SetActive(false);
        health = 1;
        Basic_OBJ_Pool.Instance.returnObject(PoolObjectTypes.Asteroids, gameObject);        
    }
}
