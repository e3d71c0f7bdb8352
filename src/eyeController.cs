/*
 * Animates a character's eyes, mouth, arms and sweat. Each physics step a circle cast finds the
 * nearest food with a matching tag. That food becomes the eyes' target, opens the mouth when
 * close, and starts sweat if it is spoiled. With no focus, the eyes follow an idle target that
 * LazyEyes re-picks at random. The launch and fire methods switch arm animations and swap sprite
 * sets, and launching pauses the food search.
 */
using UnityEngine;

public class eyeController : MonoBehaviour
{
	public GameObject target;

	public float closestDist = 100f;

	public GameObject eye1;

	public GameObject[] sprites;

	public GameObject eye2;

	public GameObject[] idleTargets;

	private GameObject idleTarget;

	private bool idle;

	public ParticleSystem sweat;

	private GameObject sweatTarget;

	public GameObject openEyes;

	public GameObject blinkEyes;

	public Animator mouth;

	public float mouthTime;

	private bool mouthOpen;

	public Animator arms;

	public GameObject[] takeOutFire;

	public GameObject[] addInFire;

	public bool focused;

	private bool launching;

	public LayerMask layers;

	private bool blinking;

	private void Start()
	{
		// LazyEyes reschedules itself every 0.8–2 seconds for the life of the object.
		Invoke("LazyEyes", 0f);
		Invoke("Blink", Random.Range(1f, 5f));
		foreach (GameObject fireSprite in addInFire)
		{
			fireSprite.SetActive(false);
		}
	}

	private void Update()
	{
		foreach (GameObject sprite in sprites)
		{
			// Keeps these sprites at zero world rotation every frame, whatever their parents do.
			sprite.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		}
		if (blinking)
		{
			return;
		}
		if (target != null && focused)
		{
			// LookRotation of the eye minus the target faces along the target-to-eye direction,
			// eased at a rate of 12 * deltaTime.
			Quaternion eye1Look = Quaternion.LookRotation(eye1.transform.position - target.transform.position);
			eye1.transform.rotation = Quaternion.Slerp(eye1.transform.rotation, eye1Look, 12f * Time.deltaTime);
			Quaternion eye2Look = Quaternion.LookRotation(eye2.transform.position - target.transform.position);
			eye2.transform.rotation = Quaternion.Slerp(eye2.transform.rotation, eye2Look, 12f * Time.deltaTime);
		}
		if (!focused)
		{
			Quaternion eye1Look = Quaternion.LookRotation(eye1.transform.position - idleTarget.transform.position);
			eye1.transform.rotation = Quaternion.Slerp(eye1.transform.rotation, eye1Look, 12f * Time.deltaTime);
			Quaternion eye2Look = Quaternion.LookRotation(eye2.transform.position - idleTarget.transform.position);
			eye2.transform.rotation = Quaternion.Slerp(eye2.transform.rotation, eye2Look, 12f * Time.deltaTime);
		}
	}

	private void FixedUpdate()
	{
		if (sweatTarget != null)
		{
			float sweatDist = Vector2.Distance(transform.position, sweatTarget.transform.position);
			// Sweat stops once the spoiled target is more than 25 units away.
			if (sweatDist > 25f)
			{
				sweatTarget = null;
				sweat.Stop();
			}
		}
		// Reset every step so the nearest-food search starts fresh; 100 exceeds the 28-unit cast,
		// so any matching hit becomes the target.
		closestDist = 100f;
		if (!launching)
		{
			// A zero direction makes this a circle overlap of radius 28 on the chosen layers.
			RaycastHit2D[] hits = Physics2D.CircleCastAll(transform.position, 28f, new Vector3(0f, 0f, 0f), 28f, layers);
			foreach (RaycastHit2D hit in hits)
			{
				if (hit.collider.tag == "1second" || hit.collider.tag == "spoiled" || hit.collider.tag == "3second" || hit.collider.tag == "spicy")
				{
					float dist = Vector2.Distance(transform.position, hit.collider.transform.position);
					focused = true;
					if (dist < 18f)
					{
						OpenUp();
					}
					if (dist < closestDist)
					{
						closestDist = dist;
						target = hit.collider.gameObject;
						// Sweat follows only the nearest food; a nearer non-spoiled item stops it.
						if (target.tag == "spoiled")
						{
							sweatTarget = target;
							if (!sweat.isPlaying)
							{
								sweat.Play();
							}
						}
						else
						{
							sweatTarget = null;
							sweat.Stop();
						}
					}
				}
			}
			// One hit or none counts as nothing to look at, even if that single hit has a food
			// tag.
			if (hits.Length <= 1)
			{
				sweat.Stop();
				focused = false;
				closestDist = 100f;
			}
		}
	}

	private void Blink()
	{
	}

	public void LaunchPrep()
	{
		// launching pauses the search in FixedUpdate, so target stays on idleTargets[0] until
		// LaunchDone.
		launching = true;
		focused = true;
		target = idleTargets[0];
		arms.Play("Prep");
	}

	public void BreakFree()
	{
		arms.Play("ArmBreakFree");
	}

	public void LaunchDone()
	{
		launching = false;
		focused = false;
		target = idleTargets[0];
		arms.Play("Launch");
	}

	public void Hurt()
	{
		mouth.SetTrigger("Hurt");
	}

	private void OpenUp()
	{
		// Stays shut in SpicyMode, and mouthOpen keeps repeated close-range hits from pushing back
		// the close timer.
		if (Core.Instance.CurrentGameState != GameState.SpicyMode && !mouthOpen)
		{
			mouthOpen = true;
			CancelInvoke("MouthClosed");
			mouth.Play("Open");
			Invoke("MouthClosed", mouthTime);
		}
	}

	public void MouthClosed()
	{
		if (Core.Instance.CurrentGameState != GameState.SpicyMode)
		{
			mouth.Play("Close");
			mouthOpen = false;
		}
	}

	public void MouthEating()
	{
		// Cancels the close timer and keeps mouthOpen set, so OpenUp won't replay Open until
		// MouthClosed runs.
		CancelInvoke("MouthClosed");
		mouthOpen = true;
		mouth.Play("EatStart");
	}

	public void Fire()
	{
		mouth.Play("Fire");
		arms.Play("Launch");
		// Fire and FireDone switch between the takeOutFire and addInFire sprite sets in opposite
		// directions.
		foreach (GameObject fireSprite in takeOutFire)
		{
			fireSprite.SetActive(false);
		}
		foreach (GameObject fireSprite in addInFire)
		{
			fireSprite.SetActive(true);
		}
	}

	public void FireDone()
	{
		MouthClosed();
		foreach (GameObject fireSprite in takeOutFire)
		{
			fireSprite.SetActive(true);
		}
		foreach (GameObject fireSprite in addInFire)
		{
			fireSprite.SetActive(false);
		}
	}

	private void LazyEyes()
	{
		idleTarget = idleTargets[Random.Range(0, idleTargets.Length)];
		Invoke("LazyEyes", Random.Range(0.8f, 2f));
	}
}
