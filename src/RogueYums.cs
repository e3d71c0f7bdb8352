/*
 * Controls a spinning worm. It wears one random skin, bounces rockets away, and shows a bones
 * effect when eaten while visible.
 */
using UnityEngine;

public class RogueYums : MonoBehaviour
{

    public Animator rig;

    public SkinnedMeshRenderer[] skinMeshes;

    public Material[] skins;

    public GameObject swearHold;
    public ParticleSystem[] swear;
    public ParticleSystem bones;
    Rigidbody2D rigid;


    public SpriteRenderer visCheck;

    private void Start()
    {
        // Replaces any inspector list with every child SkinnedMeshRenderer, so Skin reaches all of
        // them.
        skinMeshes = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        rigid = gameObject.GetComponent<Rigidbody2D>();

        Skin();
    }

    private void Update()
    {
        transform.Rotate(Vector3.forward, Time.deltaTime * 35f);
        // Resets swearHold's world rotation to identity every frame, so it does not spin with its
        // parent.
        swearHold.transform.rotation = Quaternion.Euler(Vector3.zero);
    }



    void Skin()
    {

        Material mat = skins[Random.Range(0, skins.Length)];

        foreach (SkinnedMeshRenderer r in skinMeshes)
        {
            r.material = mat;
        }
    }

    public void Eaten()
    {
        // Being eaten only has an effect while visCheck is on screen. The rig is hidden and the
        // collider becomes a trigger, so the worm no longer blocks anything.
        if (visCheck.isVisible)
        {
            rig.gameObject.SetActive(false);
            gameObject.GetComponent<Collider2D>().isTrigger = true;
            bones.Play();
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "rocket")
        {
            // dir points from the rocket to the worm and is not normalised. The rocket is pushed
            // along −dir and the worm along +dir, three times as hard.
            Vector2 dir = transform.position - col.transform.position;

            col.gameObject.GetComponent<Hero>().BounceFromWorm();

            col.gameObject.GetComponent<Rigidbody2D>().AddForce(dir * -2.5f, ForceMode2D.Impulse);


            rigid.AddForce(dir * 7.5f, ForceMode2D.Impulse);
            rigid.AddTorque(Random.Range(-34f, 34f), ForceMode2D.Impulse);

            Bralarel_AudioManager.PlaySoundClip("WormBounce");
            rig.Play("Hurt");

            foreach (ParticleSystem p in swear)
                p.Play();


        }
    }

}
