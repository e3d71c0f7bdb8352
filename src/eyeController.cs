using UnityEngine;

/// <summary>
/// Companion face: eyes follow the nearest food within range or wander between idle targets, with
/// mouth, sweat and arm reactions.
/// </summary>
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
		Invoke("LazyEyes", 0f);
		Invoke("Blink", Random.Range(1f, 5f));
		GameObject[] array = addInFire;
		foreach (GameObject gameObject in array)
		{
			gameObject.SetActive(value: false);
		}
	}

	private void Update()
	{
		GameObject[] array = sprites;
		foreach (GameObject gameObject in array)
		{
			// Keeps these sprites upright regardless of parent rotation.
			gameObject.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		}
		if (blinking)
		{
			return;
		}
		// Eyes follow the food target while focused and drift to a random idle target otherwise.
		if (target != null && focused)
		{
			Quaternion b = Quaternion.LookRotation(eye1.transform.position - target.transform.position);
			eye1.transform.rotation = Quaternion.Slerp(eye1.transform.rotation, b, 12f * Time.deltaTime);
			Quaternion b2 = Quaternion.LookRotation(eye2.transform.position - target.transform.position);
			eye2.transform.rotation = Quaternion.Slerp(eye2.transform.rotation, b2, 12f * Time.deltaTime);
		}
		if (!focused)
		{
			Quaternion b3 = Quaternion.LookRotation(eye1.transform.position - idleTarget.transform.position);
			eye1.transform.rotation = Quaternion.Slerp(eye1.transform.rotation, b3, 12f * Time.deltaTime);
			Quaternion b4 = Quaternion.LookRotation(eye2.transform.position - idleTarget.transform.position);
			eye2.transform.rotation = Quaternion.Slerp(eye2.transform.rotation, b4, 12f * Time.deltaTime);
		}
	}

	private void FixedUpdate()
	{
		if (sweatTarget != null)
		{
			float num = Vector2.Distance(base.transform.position, sweatTarget.transform.position);
			// Sweat stops once the spoiled food is farther than 25 units.
			if (num > 25f)
			{
				sweatTarget = null;
				sweat.Stop();
			}
		}
		closestDist = 100f;
		if (!launching)
		{
			// A zero direction makes this a circle overlap test of radius 28 around the face.
			RaycastHit2D[] array = Physics2D.CircleCastAll(base.transform.position, 28f, new Vector3(0f, 0f, 0f), 28f, layers);
			foreach (RaycastHit2D raycastHit2D in array)
			{
				if (raycastHit2D.collider.tag == "1second" || raycastHit2D.collider.tag == "spoiled" || raycastHit2D.collider.tag == "3second" || raycastHit2D.collider.tag == "spicy")
				{
					float num2 = Vector2.Distance(base.transform.position, raycastHit2D.collider.transform.position);
					focused = true;
					// Food within 18 units opens the mouth, unless spicy mode is active or the
					// mouth is already open.
					if (num2 < 18f)
					{
						OpenUp();
					}
					if (num2 < closestDist)
					{
						closestDist = num2;
						target = raycastHit2D.collider.gameObject;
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
			// One hit or none counts as nothing nearby; presumably one hit can be the creature's
			// own collider in the layer mask.
			if (array.Length <= 1)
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
		launching = true;
		focused = true;
		// During launch both eyes lock on the first idle target.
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
		// In spicy mode the mouth stays in its fire animation.
		if (Core.Instance.CurrentGameState != GameState.SpicyMode)
		{
			mouth.Play("Close");
			mouthOpen = false;
		}
	}

	public void MouthEating()
	{
		CancelInvoke("MouthClosed");
		mouthOpen = true;
		mouth.Play("EatStart");
	}

	public void Fire()
	{
		mouth.Play("Fire");
		arms.Play("Launch");
		GameObject[] array = takeOutFire;
		foreach (GameObject gameObject in array)
		{
			gameObject.SetActive(value: false);
		}
		array = addInFire;
		foreach (GameObject gameObject2 in array)
		{
			gameObject2.SetActive(value: true);
		}
	}

	public void FireDone()
	{
		MouthClosed();
		GameObject[] array = takeOutFire;
		foreach (GameObject gameObject in array)
		{
			gameObject.SetActive(value: true);
		}
		array = addInFire;
		foreach (GameObject gameObject2 in array)
		{
			gameObject2.SetActive(value: false);
		}
	}

	private void LazyEyes()
	{
		// Repeats itself every 0.8 to 2 seconds for the object's lifetime.
		idleTarget = idleTargets[Random.Range(0, idleTargets.Length)];
		Invoke("LazyEyes", Random.Range(0.8f, 2f));
	}
}
