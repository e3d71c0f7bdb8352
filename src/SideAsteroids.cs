using UnityEngine;

public class SideAsteroids : MonoBehaviour
{
    public Rigidbody2D rig;

    public float min = 8f;
    public float max = 18f;
    // Start is called before the first frame update
    void Start()
    {
        Fire();
    }

    public void Fire()
    {
        // Velocity is zeroed before each launch, so re-fired asteroids do not build up speed.
        rig.velocity = new Vector2(0f, 0f);
        rig.AddForce(-transform.right * Random.Range(min, max), ForceMode2D.Impulse);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "rocket")
        {
            // SendMessage throws if no component on the rocket has a Stun method.
            col.gameObject.SendMessage("Stun");
        }

       
    }

        

}
