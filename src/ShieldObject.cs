/*
 * Handles a shield pickup's life cycle. Reset re-arms it, Collected hides it at once, and Popped
 * plays a pop and hides it a second later.
 */
using UnityEngine;

public class ShieldObject : MonoBehaviour
{
    public Animator anim;
    public Collider2D col;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Reset()
    {
        anim.Play("Activate");
        col.enabled = true;
    }

    public void Collected()
    {
        gameObject.SetActive(false);
    }

    public void Popped()
    {
        // The collider is turned off first so the popping shield cannot be touched during its
        // one-second animation.
        col.enabled = false;
        anim.Play("Pop");
        StartCoroutine(FunctionHelper.WaitAndDo(1f, () =>
        {
            gameObject.SetActive(false);
        }));
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "HealthUp" || col.gameObject.tag == "Coin" || col.gameObject.tag == "1second" ||
            col.gameObject.tag == "spicy" || col.gameObject.tag == "sweet" || col.gameObject.tag == "star" || col.gameObject.tag == "mountain" || col.gameObject.tag == "ice")
        {
            // The offset from the item is not normalised, so the 3.5× push away from items and
            // obstacles grows with distance.
            Vector2 dir = (transform.position - col.transform.position);
            gameObject.GetComponent<Rigidbody2D>().AddForce(dir * 3.5f, ForceMode2D.Impulse);


        }

        
    }
}
