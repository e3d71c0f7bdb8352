/*
 * Launches an object from its starting position with a random impulse and spin on a repeating
 * timer. Launches are postponed while the StartBubble intro is speaking. Each launch first resets
 * position, rotation and motion. The food particles start the first time the sprite becomes
 * visible.
 */
using UnityEngine;

public class frontTruck : MonoBehaviour {
    Rigidbody2D rig;
    public Vector2 speedMinMax;
    public Vector2 torqueMinMax;
    public SpriteRenderer sprite;
    bool playing = false;

    Vector3 mount;

    public ParticleSystem foods;
    NewIntroBubbles bubbles;

    // Use this for initialization
    void Start()
    {
        bubbles = GameObject.Find("StartBubble").GetComponent<NewIntroBubbles>();
        rig = GetComponent<Rigidbody2D>();
        mount = transform.position;
        // The first launch comes 2 to 6 seconds after Start.
        Invoke("Fly", Random.Range(2f, 6f));
    }
    
    void Fly()
    {
        //Ensure they don't fly during dialogue
        foods.Clear();
        if (!bubbles.speaking)
        {
            // A small random gravity, positive or negative, makes each flight drift slowly down or
            // up.
            rig.gravityScale = Random.Range(-0.2f, 0.2f);
            // Clears leftover motion so every launch starts from rest at the mount point.
            rig.velocity = Vector2.zero;
            rig.angularVelocity = 0;
            transform.position = mount;
            transform.eulerAngles = new Vector3(0, 0, 0);
            rig.AddForce(transform.right * Random.Range(speedMinMax.x, speedMinMax.y), ForceMode2D.Impulse);
            rig.AddTorque(Random.Range(torqueMinMax.x, torqueMinMax.y), ForceMode2D.Impulse);
            // The next launch comes 10 to 15 seconds later; while the intro is speaking, Fly
            // checks again after 2 to 3 seconds.
            Invoke("Fly", Random.Range(10f, 15f));
        }
        else
        {
            Invoke("Fly", Random.Range(2f, 3f));
        }
    }
    // Update is called once per frame
    void Update()
    {
        // The playing flag makes sure the particles start only once.
        if (!playing && sprite.isVisible)
        {
            playing = true;
            foods.Play();
        }
    }
}
