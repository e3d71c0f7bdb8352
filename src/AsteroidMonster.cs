/*
 * Lets a monster eat the first rocket that enters its trigger: the rocket is sent Death, and after
 * short delays an eat effect plays and DeathObj spawns.
 */
using UnityEngine;

public class AsteroidMonster : MonoBehaviour
{
    private bool fed;
    public Animator anim;
    public GameObject DeathObj;
    public GameObject butt;

    public ParticleSystem eatEffect;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "rocket" && fed == false)
        {
            // Set first and never cleared in this class, so later rockets entering the trigger are
            // ignored.
            fed = true; 
            col.gameObject.SendMessage("Death", "Monster");
            StartCoroutine(FunctionHelper.WaitAndDo(0.15f, () =>
            {
                eatEffect.gameObject.transform.position = col.gameObject.transform.position;
                eatEffect.Play();

            }));

            CancelInvoke();
            // DeathObj appears half a second after the hit, at butt.
            StartCoroutine(FunctionHelper.WaitAndDo(0.5f, () =>
            {
                Instantiate(DeathObj, butt.transform.position, transform.rotation);
            }));
        }
    }
}
