/*
 * Lights a bomb the first time its sprite is seen on a camera and blows it up three seconds later.
 * The blast pushes nearby pickups and the rocket away and tells mountains and crates to break.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
    private bool lit;
    public SpriteRenderer sprite;
    public Animator anim;
    public Collider2D col;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        // lit stays true until Reset, so the fuse starts only once however long the sprite stays
        // visible.
        if (sprite.isVisible == true && lit == false)
        {
            lit = true;
            anim.Play("Lit");
            Bralarel_AudioManager.PlaySoundClip("Fuse");
            Invoke("Explode", 3);
        }
    }

    void Reset()
    {
        col.enabled = true;
        lit = false;
        anim.Play("Idle");
    }

    private void OnDisable()
    {
        // Cancels a pending Explode so that a bomb deactivated mid-fuse does not go off.
        CancelInvoke();
    }

    private void OnCollisionEnter2D(Collision2D col)
    {

    }

    void Explode()
    {
        Bralarel_AudioManager.PlaySoundClip("BombBlast");
        // The bomb's own collider is switched off first so the circle cast does not report the
        // bomb itself.
        col.enabled = false;
        RaycastHit2D[] hits = Physics2D.CircleCastAll(transform.position, 40, new Vector3(0, 0, 0));

        foreach(RaycastHit2D h in hits)
        {
            if(h.collider.tag == "coffee" || h.collider.tag == "Coin" || h.collider.tag == "inertGas" || h.collider.tag == "poop" || h.collider.tag == "1second" || h.collider.tag == "spoiled" || h.collider.tag == "sweet" || h.collider.tag == "spicy")
            {
                // Bomb minus target, times -1485.5, points away from the bomb and grows with
                // distance. A target 2 units to the right gets an impulse of 2971 to the right.
                Vector2 force = transform.position - h.collider.gameObject.transform.position; 
                Debug.Log("HIT");           

                Rigidbody2D rig = h.collider.gameObject.GetComponent<Rigidbody2D>();
                rig.AddForce((force)*-1485.50f, ForceMode2D.Impulse);
                rig.AddTorque(Random.Range(-5.0f, 5.0f), ForceMode2D.Impulse);
            }

            if(h.collider.tag == "mountain" || h.collider.tag == "crate")
            {
                h.collider.gameObject.SendMessage("Destroyed");
            }

            if(h.collider.tag == "rocket")
            {
                h.collider.gameObject.SendMessage("BombHit");
                Vector2 force = transform.position - h.collider.gameObject.transform.position;
                Rigidbody2D rig = h.collider.gameObject.GetComponent<Rigidbody2D>();
                rig.AddForce((force) * -1485.50f, ForceMode2D.Impulse);
                rig.AddTorque(Random.Range(-5.0f, 5.0f), ForceMode2D.Impulse);
            }
        }
    }

}
