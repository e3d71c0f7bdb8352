/*
 * A monster that, once woken by score, chases the object named "Hero". Chase sets speed and a
 * difficulty tier from the score, then may spawn at a random point and start chasing. Update moves
 * and turns toward the target, with speed and chomp volume set by whether its sprite is on screen.
 * Leaving view after being seen leads through EvadeCheck to TooFar: an evade bonus, a new skin and
 * size, and a cooldown. An unshielded rocket outside SpicyMode triggers the eat sequence.
 */
using UnityEngine;

public class Monster : MonoBehaviour
{
	public int wakeUpAmt;
    public float speed;
    public float minSpeed;
    public float maxSpeed;
    public float[] speeds;
    public int difficulty;
    public float moveSpeed;
    public GameObject drift;
    public GameObject[] points;
    public bool chasing;
    public GameObject eye1;
    public GameObject eye2;
    public GameObject pup1;
    public GameObject pup2;
    public bool woken;
    public Animator anim;
    bool waiting;
    private bool alive = true;
    bool fed;
    Vector2 waitAmt;
    public ParticleSystem zapEffect;
    public GameObject butt;
	public GameObject flash;
    public GameObject DeathObj;
    Collider2D col;
    public SpriteRenderer sprite;
    public AudioSource chompingSFX;
	public ParticleSystem eatEffect;
	bool fireThreat;
	public GameObject burnEffect;
	public SkinnedMeshRenderer[] meshes;
	public Material[] skins;
	public Material roboskin;
	public SpriteRenderer[] spideySense;
	int volMod;
	bool seen;
	bool done;
	public LaserBlaster lasers;
	public Animator monsterRig;
	Material newMat;
	/// <summary>
	/// This is the rotation blend rate per second; the eat sequence sets it to 0 so the monster
	/// stops turning.
	/// </summary>
	private float turnSpeed = 3.85f;
    // Use this for initialization
    private void Start()
    {
        col = this.gameObject.GetComponent<Collider2D>();
        drift = GameObject.Find("Hero");
        sprite.enabled = false;
        // volMod is 0 or 1 and multiplies the chomp volume; VolumeChange updates it later.
        if (PlayerPrefs.GetInt("SoundMute") == 1)
        {
            volMod = 0;
        } else
        {
            volMod = 1;
        }
		newMat = skins[0];
		foreach (SkinnedMeshRenderer mesh in meshes)
		{
			mesh.material = skins[0];
		}
    }

    // Update is called once per frame
    private void Update()
    {
        if (chasing)
        {
            // MoveTowards returns a world position written to localPosition. The two match only
            // while the monster has no parent, which Chase ensures by unparenting after it spawns.
            transform.localPosition = Vector2.MoveTowards(transform.position, drift.transform.position, moveSpeed * Time.deltaTime);
			float dist = Vector2.Distance(transform.position, drift.transform.position);
			// direction runs from the hero to the monster, so the angle is the reverse of the
			// heading to the hero: hero directly to the right gives 180.
			Vector2 direction = transform.position - drift.transform.position;
			float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
			Quaternion rot = Quaternion.Euler(0, 0, angle);
			transform.rotation = Quaternion.Lerp(transform.rotation, rot, Time.deltaTime * turnSpeed);

			// seen marks the first on-screen frame. eChecking keeps one 3 s EvadeCheck pending
			// while the monster is off screen and cancels it if the monster reappears, so it is
			// not rescheduled every frame.
			if (sprite.isVisible && !seen)
			{
				seen = true;
			}
			if(!sprite.isVisible && seen && !eChecking)
			{
				eChecking = true;
				Invoke("EvadeCheck", 3f);
			}
			if (sprite.isVisible && seen && eChecking) 
			{
				eChecking = false;
				CancelInvoke("EvadeCheck");
			}

			if (!sprite.isVisible)
			{
				// Off screen it moves at 1.5 × the rolled speed, for example 4 becomes 6, to catch
				// up.
				moveSpeed = speed * 1.5f;
				chompingSFX.volume = 0f;
			}
			else
			{
				// On screen it uses the tier speed, so speeds needs at least four entries
				// (difficulty reaches 3). A speed of 0, set by Zap or burning, freezes it in both
				// branches.
				moveSpeed = speed == 0 ? 0f : speeds[difficulty];
				// Volume falls linearly with distance: at dist 50 it is 1 − 0.4 = 0.6, reaching 0
				// at dist 125.
				chompingSFX.volume = ((1f - ((0.008f) * dist))) * volMod;
			}
		}

		if (fed)
		{
			transform.Translate(-sprite.gameObject.transform.forward * (Time.deltaTime * moveSpeed), Space.World);
			seen = false;
		}
    }
	bool eChecking;
	void EvadeCheck()
	{
		// The evade counts only if the monster is still off screen when the timer fires.
		if (!sprite.isVisible)
		{
			TooFar();
		}
	}

    public void WakeUp()
    {
		// The comparison is strict, so a wakeUpAmt of 100 needs a score of 101.
		if(ScoreBoard.Instance.Score > wakeUpAmt)
		{
			woken = true;
			anim.Play("WakeUp");
		}
    }

    public void Chase()
    {
		if (alive)
		{
			speed = Random.Range(minSpeed, maxSpeed);

			// Score tiers: below 45 is difficulty 0 with a 3–6 s cooldown, 45–199 is 1 with 3–5 s,
			// 200–399 is 2 with exactly 3 s, and 400 and up is 3 with exactly 2 s.
			if (ScoreBoard.Instance.Score < 45)
			{
				waitAmt = new Vector2(3, 6);
				difficulty = 0;
			}
			if (ScoreBoard.Instance.Score >= 45 && ScoreBoard.Instance.Score < 200)
			{
				waitAmt = new Vector2(3, 5);
				difficulty = 1;
			}
			if (ScoreBoard.Instance.Score >= 200 && ScoreBoard.Instance.Score < 400)
			{
				waitAmt = new Vector2(3, 3);
				difficulty = 2;
			}
			if (ScoreBoard.Instance.Score >= 400)
			{
				waitAmt = new Vector2(2, 2);
				difficulty = 3;
			}
			// rand is 0–99, so a call that passes the other checks starts a chase 95% of the time;
			// otherwise nothing happens.
			int rand = Random.Range(0, 100);
			if (rand < 95 && woken && !chasing && !waiting)
			{
				seen = false;
				sprite.enabled = true;
				chasing = true;
				anim.Play("MonsterChomp");
				Debug.Log("Chasing");
				// Parenting to the point, zeroing localPosition and unparenting places the monster
				// exactly on the point's world position.
				transform.parent = points[Random.Range(0, points.Length)].transform;
				transform.localPosition = new Vector2(0f, 0f);
				transform.parent = null;
				chasing = true;
			}
		}
    }

	/// <summary>
	/// The parameter col hides the collider field, so within this method col is the other object's
	/// collider.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "rogue")
		{
			col.gameObject.SendMessage("Eaten", SendMessageOptions.DontRequireReceiver);
		}
		// fed stops a second eat, and done (set by ForgetIt) stops eating altogether.
		if (col.gameObject.tag == "rocket" && chasing && !fed && !done)
		{
			if (Core.Instance.CurrentGameState != GameState.SpicyMode)
			{
				if (!drift.GetComponent<Hero>().shieldActive)
				{
					chasing = false;
					fed = true;
					chompingSFX.volume = 0f;
					Destroy(flash);
					// CancelInvoke drops any pending EvadeCheck or SleepCooldown, so the dead
					// monster cannot evade or re-arm.
					CancelInvoke();
					alive = false;
					anim.Play("FinalEat");
					moveSpeed = 0f;
					turnSpeed = 0f;
					col.gameObject.SendMessage("Death", "Monster");
					StartCoroutine(FunctionHelper.WaitAndDo(0.15f, () =>
					{
						eatEffect.gameObject.transform.position = col.gameObject.transform.position;
						eatEffect.Play();
					}));
					CancelInvoke();
					StartCoroutine(FunctionHelper.WaitAndDo(1f, () =>
					{
						Instantiate(DeathObj, butt.transform.position, this.transform.rotation);
					}));
				}
				else
				{
					// A shield knocks the rocket away: dir runs from the rocket to the monster, so
					// × −23.5 pushes the rocket outward, harder at longer distances. The rocket
					// also gets a random spin.
					Vector2 dir = transform.position - col.transform.position;
					Rigidbody2D rig = col.gameObject.GetComponent<Rigidbody2D>();
					rig.AddForce(dir * -23.5f, ForceMode2D.Impulse);
					rig.AddTorque(Random.Range(15f, 25f), ForceMode2D.Impulse);
					drift.SendMessage("Pop");
					anim.Play("Zap");
				}
			}
			else
			{
				// While burning, speed 0 holds the monster for 3 s. The later Chase only re-rolls
				// speed and tier, because chasing is still true and the spawn branch is skipped.
				burnEffect.SetActive(true);
				speed = 0;
				StartCoroutine(FunctionHelper.WaitAndDo(3f, () =>
				{
					burnEffect.SetActive(false);
					Chase();
				}));
			}
		}
		// A sweeper hit while off screen moves the chaser to a random spawn point.
		if (col.gameObject.tag == "sweeper" && chasing && !sprite.isVisible)
		{
			transform.position = points[Random.Range(0, points.Length)].transform.position;
		}
		if (col.gameObject.tag == "mountain" && sprite.isVisible)
		{
			col.gameObject.SendMessage("Destroyed", SendMessageOptions.DontRequireReceiver);
			Bralarel_AudioManager.PlaySoundClip("Crash");
		}
		if (col.gameObject.tag == "crate" && sprite.isVisible)
		{
			col.gameObject.SendMessage("Destroyed", SendMessageOptions.DontRequireReceiver);
			Bralarel_AudioManager.PlaySoundClip("Crash");
		}
		if(col.gameObject.tag == "1second" ||
			col.gameObject.tag == "spoiled" ||
			col.gameObject.tag == "poop" ||
			col.gameObject.tag == "spicy" ||
			col.gameObject.tag == "sweet")
		{
				// Food is eaten 0.75 s later, but only if the monster was on screen when it
				// touched the food.
				if (sprite.isVisible)
				{
				StartCoroutine(FunctionHelper.WaitAndDo(0.75f, () =>
				{
					eatEffect.gameObject.transform.position = col.gameObject.transform.position;
					eatEffect.Play();
					col.gameObject.SetActive(false);
				}));
			}
		}
	}
	void OnTriggerStay2D(Collider2D col)
	{
	}

	/// <summary>
	/// Retargets the chase to a random spawn point instead of the hero. done then blocks both
	/// eating the rocket and TooFar.
	/// </summary>
	public void ForgetIt()
	{
		if (alive)
		{
			done = true;
			seen = false;
			CancelInvoke();
			drift = points[Random.Range(0, points.Length)];
		}
	}

	/// <summary>
	/// A solid collider makes contacts arrive as collisions instead of triggers; Normal restores
	/// trigger mode.
	/// </summary>
	public void Vuln()
	{
		col.isTrigger = false;
	}
	public void FireHazard()
	{
		fireThreat = true;
	}

	public void Normal()
	{
		fireThreat = false;
		col.isTrigger = true;
	}
	public void Zap()
    {
        zapEffect.Play();
        // Zeroing speed stops movement both on and off screen, since 1.5 × 0 is 0; Chase re-rolls
        // speed 3 s later.
        speed = 0;
        anim.Play("Zap");
        StartCoroutine(FunctionHelper.WaitAndDo(3f, () =>
        {
            Chase();
        }));
    }
	public void StarMode(float delay)
	{
		chasing = false;
		StartCoroutine(FunctionHelper.WaitAndDo(delay, () =>
		{
			transform.parent = points[Random.Range(0, points.Length)].transform;
			transform.localPosition = new Vector2(0f, 0f);
			chompingSFX.volume = 0f;
		}));
	}
    public void TooFar()
    {
		
		// Kill_Trigger sends TooFar to objects tagged "sleepmonster". Here it acts only for a
		// living, woken monster that ForgetIt has not retired.
		if (alive && woken && !done)
		{
			// The bonus and the persistent "evade" count apply only if the player actually saw the
			// monster.
			if (seen)
			{
				lasers.EndBlast();
				Core.Instance.popupText.SetTextAndPlay(LocalizationManager.Instance.keys[7] +"! +5!" , "normal");
				ScoreBoard.Instance.BonusPoints(5);
				PlayerPrefs.SetInt("evade", PlayerPrefs.GetInt("evade", 0)+1);
			}
			seen = false;
			ChangeSkin();
			sprite.enabled = false;
			chasing = false;
			transform.parent = points[Random.Range(0, points.Length)].transform;
			transform.localPosition = new Vector2(0f, 0f);
			waiting = true;
			// waiting blocks Chase until SleepCooldown runs. If Chase has never run, waitAmt is
			// (0,0) and the cooldown is 0 s.
			Invoke("SleepCooldown", Random.Range(waitAmt.x, waitAmt.y));
		}
	}
	public void VolumeChange(float vol)
	{
		// Any positive volume restores full chomp volume; zero or below mutes it.
		if(vol > 0f)
		{
			volMod = 1;
		}
		else
		{
			volMod = 0;
		}
	}
	void ChangeSkin()
	{
		lasers.EndBlast();
		// t == 2 is a 25% chance of the robot skin with lasers above score 25. Otherwise r == 3 is
		// a 1-in-6 chance of size 5 above score 50.
		int t = Random.Range(0, 4);
		float size = Random.Range(0.85f, 2.5f);
		if(t == 2 && ScoreBoard.Instance.Score > 25)
		{
			newMat = roboskin;
			lasers.BeginBlast();
		}
		else
		{
			int r = Random.Range(2, 8);
			if (r == 3 && ScoreBoard.Instance.Score > 50)
			{
				size = 5;
			}
			newMat = skins[Random.Range(0, skins.Length)];
		}
		foreach (SkinnedMeshRenderer mesh in meshes)
		{
			mesh.material = newMat;
		}

		// Pitch falls as size grows: size 1 gives 1/0.5 − 0.05 = 1.95, size 2.5 gives 0.75, and
		// size 5 gives 0.35.
		chompingSFX.pitch = 1/(size/2f)-0.05f;
		this.transform.localScale = new Vector3(size, size, size);
	}

	public void BeCool()
	{
		Debug.Log("Properly call!");
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		// Before waking, a rocket collision only plays the WakeUp animation; it does not set
		// woken.
		if(!woken)
		{
			if(coll.gameObject.tag == "rocket")
			{
				anim.Play("WakeUp");
			}
		}
	}
    public void SleepCooldown()
    {
        waiting = false;
    }
	public void Awoken()
	{

	}
	private void OnDisable()
	{
	}
}
