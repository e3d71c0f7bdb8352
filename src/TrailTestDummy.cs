/*
 * Acts as a test projectile for trails. A second after start it plays its particle trails, gets an
 * impulse along its up axis, and then faces its velocity while flying. Hitting anything not tagged
 * mountain stops the trails, swaps sprites[0] for sprites[1], destroys what it hit, spins it
 * randomly, and reloads the scene 3.5 seconds later.
 */
using UnityEngine;

public class TrailTestDummy : MonoBehaviour {

	public Rigidbody2D rig;
	public GameObject[] sprites;
	public ParticleSystem[] trail;

	bool fly;

	void Start()
	{
		Invoke ("Launch", 1);
	}

	void Launch()
	{
		fly = true;
		foreach(ParticleSystem p in trail)
		{
			p.Play ();
		}
		rig.AddForce (transform.up*126, ForceMode2D.Impulse);

	}
	void FixedUpdate()
	{
		// If either axis exceeds 75, the whole velocity is rescaled to length 75: for example,
		// (60, 100) becomes about (38.6, 64.3).
		if(Mathf.Abs(rig.velocity.x) > 75 || Mathf.Abs(rig.velocity.y) >75 )
		{
			Vector3 hold = rig.velocity.normalized;
			hold*=75;
			rig.velocity = hold;
		}
	}

	void Update()
	{
		if (fly) 
        {
            transform.up = rig.velocity.normalized;
		}
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag != "mountain") {
			fly = false;
			foreach(ParticleSystem p in trail)
			{
				p.Stop ();
			}
			sprites [0].SetActive (false);
			sprites [1].SetActive (true);
			Destroy (col.gameObject);
			Invoke ("Reload", 3.5f);
			// The integer Range excludes 10, so ran runs from 0 to 9; the values 6 to 9, four in
			// ten, spin one way, and 0 to 5 spin the other.
			int ran = Random.Range (0, 10);
			if (ran > 5) {
				float f = Random.Range(26f,45f);
				rig.AddTorque (f, ForceMode2D.Impulse);
                if (rig.angularVelocity < 50f)
                {
                    float f2 = Random.Range(8f, 10f);
                    rig.AddTorque(f2, ForceMode2D.Impulse);
                }
            }
			else 
            {
				float f = Random.Range(26f,45);
				rig.AddTorque (-f, ForceMode2D.Impulse);
                if (rig.angularVelocity < 50f)
                {
                    float f2 = Random.Range(8f, 10f);
                    rig.AddTorque(-f2,ForceMode2D.Impulse);
                }
            }
		}
	}

	void Reload()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

}
