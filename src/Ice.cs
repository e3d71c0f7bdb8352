/*
 * An ice chunk breaks once when a "rocket" collider enters its trigger: it hides its sprite, plays
 * the shatter particles, stops its body and plays a sound. Any other collider entering while it is
 * unbroken gets an impulse. IceReset restores the unbroken state with random rotation, scale, push
 * and spin. SkinUpdate takes the sprite and shatter colour from the current skin entry.
 */
using UnityEngine;

public class Ice : MonoBehaviour
{
	bool broken;
	public GameObject icesprite;
	public ParticleSystem shatter;
	public ParticleSystem haze;
	private Rigidbody2D rig;
	SpriteRenderer sprite;
	Color particleColor;
	public ParticleSystem.MainModule emitMain;
	private void Awake()
	{
		rig = this.gameObject.GetComponent<Rigidbody2D>();
		sprite = icesprite.GetComponent<SpriteRenderer>();
		// MainModule is a struct handle, but setting its properties still changes the particle
		// system, so SkinUpdate can write through this cached copy.
		emitMain = shatter.main;
	}
	// Start is called before the first frame update
	void Start()
	{
	}

	public void SkinUpdate()
	{
		SkinChanger skins = GameObject.Find("SkinChanger").GetComponent<SkinChanger>();
		sprite.sprite = skins.skinEntries[skins.skinID].cubeSprite;
		emitMain.startColor = skins.skinEntries[skins.skinID].cubeColor;
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "rocket" && !broken)
		{
			broken = true;
			icesprite.SetActive(false);
			shatter.Play();
			rig.angularVelocity = 0;
			rig.velocity = Vector3.zero;
			Bralarel_AudioManager.PlaySoundClip("IceHit");
		}
		else if (!broken)
		{
			// dir runs from the other collider toward this chunk, so scaling it by -3.5 pushes the
			// other body away from the ice. The push is not normalised, so it grows with the
			// distance between centres.
			Vector2 dir = transform.position - col.transform.position;
			col.gameObject.GetComponent<Rigidbody2D>().AddForce(dir * -3.5f, ForceMode2D.Impulse);
		}
	}

	public void IceReset()
	{
		transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, Random.Range(0, 360));
		rig.AddForce(transform.right * Random.Range(0f, 5f), ForceMode2D.Impulse);
		float scale = Random.Range(0.5f, 0.8f);
		this.transform.localScale = new Vector3(scale, scale, scale);
		icesprite.SetActive(true);
		broken = false;
		rig.AddTorque(Random.Range(-5f, 5f), ForceMode2D.Impulse);
	}
	public void OnDisable()
	{
	}
}
