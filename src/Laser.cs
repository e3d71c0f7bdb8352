/*
 * A single laser shot. Awake caches the sprite and collider and turns the collider off. Fired,
 * which LaserBlaster calls after positioning the shot, launches it only while the monster mesh is
 * visible; otherwise it deactivates the shot. On collision the shot removes pickups, destroys
 * mountains and crates, and signals rockets. OnDisable resets it for reuse.
 */
using UnityEngine;

public class Laser : MonoBehaviour
{
	public ParticleSystem blasted;
	Collider2D coll;
	public float speed;
	SpriteRenderer core;
	public SkinnedMeshRenderer monster;
	bool fired;

	void Awake()
	{
		core = this.gameObject.GetComponent<SpriteRenderer>();
		coll = this.gameObject.GetComponent<Collider2D>();
		coll.enabled = false;
	}
	void Update()
	{
		if (fired)
		{
			// The shot travels along its negative up axis, so the eye's rotation copied by
			// LaserBlaster sets its direction.
			transform.Translate(-transform.up * speed * Time.deltaTime, Space.World);
		}
	}
	public void Fired()
	{
		if (monster.isVisible)
		{
			blasted.gameObject.transform.position = transform.position;
			blasted.Play();
			Bralarel_AudioManager.PlaySoundClip("Laser");
			fired = true;
			// The collider turns on 0.05 s after launch rather than at once.
			StartCoroutine(FunctionHelper.WaitAndDo(0.05f, () =>
			{
				coll.enabled = true;
			}));
		}
		else
		{
			this.gameObject.SetActive(false);
			coll.enabled = false;
		}
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag == "1second" ||
			col.gameObject.tag == "spoiled" ||
			col.gameObject.tag == "poop" ||
			col.gameObject.tag == "spicy" ||
			col.gameObject.tag == "Coin" ||
			col.gameObject.tag == "goldpoop" ||
			col.gameObject.tag == "emeraldpoop" ||
			col.gameObject.tag == "silverpoop" ||
			col.gameObject.tag == "sweet" ||
			col.gameObject.tag == "HealthUp")
		{
			col.gameObject.SetActive(false);
		}
		if(col.gameObject.tag == "mountain" || col.gameObject.tag == "crate")
		{
			col.gameObject.SendMessage("Destroyed", SendMessageOptions.DontRequireReceiver);
		}
		if(col.gameObject.tag == "rocket")
		{
			col.gameObject.SendMessage("Laser");
			this.gameObject.SetActive(false);
		}
		// The blast effect plays at the hit object on every collision, including objects whose
		// tags match none of the lists above.
		blasted.gameObject.transform.position = col.gameObject.transform.position;
		blasted.Play();
		coll.enabled = false;
	}

	void OnDisable()
	{
		coll.enabled = false;
		fired = false;
		// Clearing the trail keeps a reused shot from drawing a streak from its previous position.
		this.gameObject.GetComponent<TrailRenderer>().Clear();
		this.transform.localPosition = Vector3.zero;
	}
}
