/*
 * Runs the drifting eater's side of a run. Eat and EatType take in each bite, and Update ticks a
 * countdown whose expiry kills the hero and ends the run. Eating one food type three times in a
 * row pays a triple bonus. A craving asks for many bites of one type, after which it is re-armed
 * at a harder goal. Unicorn and fire power-ups share one bonus bar and timer. Effects end through
 * Invoke and CancelInvoke by method name, and other objects are reached through SendMessage by
 * name, so renaming any of these methods breaks those calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class Drift : MonoBehaviour
{
	public float LaunchForce;

	private bool stunned;

	private bool capped;

	private bool stuck;

	private bool timerActive;

	private bool prepped;

	private bool looking;

	private bool eating;

	private bool onFire;

	private bool unicorn;

	private bool alive = true;

	public Transform butt;

	public GameObject fireEffect;

	public float fireForce = 60f;

	public int fireDur = 6;

	/// <summary>
	/// The food type of the previous EatType call, compared against each new type to count
	/// consecutive repeats.
	/// </summary>
	private string lastType;

	/// <summary>
	/// Counts repeats after the first bite of a type, so a value of 2 means three bites in a row.
	/// </summary>
	private int bonusCount;

	public int tripleBonusAmt;

	public float stunDur = 3f;

	public float cravingGoal = 25f;

	public int craveBonus = 500;

	public GameObject unicornTrail;

	public GameObject[] galaxy;

	/// <summary>
	/// Index of the galaxy chosen in Start; every craving message and background spawn targets
	/// galaxy[loc].
	/// </summary>
	private int loc;

	public int monsterActive = 100;

	public Text poopTimerText;

	public float poopTimerVal;

	/// <summary>
	/// Seconds left on the countdown; Update lowers it only while timerActive is set.
	/// </summary>
	private float poopTime;

	private Color timerColor;

	private float chimePitch = 1f;

	public float pitchReset = 2f;

	public GameObject screenflash;

	private SpawnControl spawnController;

	private Rigidbody2D rigidB;

	private Collider2D collider;

	private int cravingCount;

	private bool craving;

	private string cravingType;

	public int cravingThresh;

	/// <summary>
	/// Copy of the inspector cravingThresh, kept as the base that CravingRefactor adds the score
	/// to.
	/// </summary>
	private int cravingThreshHold;

	public int cravingLaunchCount;

	public Image cravingBar;

	/// <summary>
	/// Set to 1 / cravingGoal when a craving starts, so cravingCount * cravingInc fills the bar
	/// from 0 to 1.
	/// </summary>
	private float cravingInc;

	/// <summary>
	/// Inspector cravingGoal kept as the base that CravingRefactor multiplies.
	/// </summary>
	private float cravingHold;

	public GameObject cravingWindow;

	public Text cravingText;

	public Animator cravingBlast;

	private float cravesAchieved;

	public int unicornDur;

	public Monster monster;

	public Image unicornBar;

	public Image spicyBar;

	/// <summary>
	/// Whichever bar, unicorn or spicy, the shared bonus countdown is currently draining.
	/// </summary>
	private Image bonusBar;

	private bool bonusActive;

	private float bonusDur;

	private float bonusInc;

	public Image poopRadial;

	private float poopInc;

	public Animator charRig;

	public float pitchInc;

	public PhysicsMaterial2D[] materials;

	public Transform boxPoint;

	public int sideAsteroidThresh;

	public GameObject unicornBG;

	public GameObject[] cravingAccents;

	public GameObject[] cravingIcon;

	private void Start()
	{
		cravingHold = cravingGoal;
		cravingThreshHold = cravingThresh;
		// Converts remaining seconds to a radial fill fraction, so poopTimerVal must be non-zero;
		// with 5 seconds, 2.5 seconds left gives a half-filled radial.
		poopInc = 1f / poopTimerVal;
		timerColor = poopTimerText.color;
		rigidB = GetComponent<Rigidbody2D>();
		collider = GetComponent<Collider2D>();
		// The integer Random.Range excludes its upper bound, so any index of a non-empty galaxy
		// array can be picked.
		loc = Random.Range(0, galaxy.Length);
		galaxy[loc].SetActive(true);
	}

	private void Update()
	{
		if (timerActive)
		{
			poopTime -= Time.deltaTime;
			// Adding 0.5 before F0 rounding makes the display read like a ceiling: 2.3 and 2.6
			// seconds both show 3.
			poopTimerText.text = (poopTime + 0.5f).ToString("F0");
			if (poopTime <= 1f)
			{
				poopTimerText.color = Color.red;
				poopRadial.color = Color.red;
			}
			else
			{
				poopTimerText.color = Color.green;
				poopRadial.color = Color.green;
			}
			// Expiry ends the run: the timer stops, and DeathPoop and EndTally both fire one
			// second later.
			if (poopTime <= 0f)
			{
				poopTimerText.text = 0.ToString("F0");
				timerActive = false;
				alive = false;
				Camera.main.gameObject.SendMessage("ZoomInDeath");
				Invoke("DeathPoop", 1f);
				Invoke("EndTally", 1f);
				Core.Instance.Player.GetComponent<Hero>().Death("Impact");
				poopRadial.fillAmount = 0f;
			}
			// Eases the radial toward the remaining fraction at a rate of 5 * deltaTime instead of
			// snapping to it.
			poopRadial.fillAmount = Mathf.Lerp(poopRadial.fillAmount, poopTime * poopInc, Time.deltaTime * 5f);
		}
		if (bonusActive)
		{
			// bonusDur is counted down here only to drive the bar; BonusOff, scheduled for the
			// full duration, switches it off.
			bonusDur -= Time.deltaTime;
			bonusBar.fillAmount = Mathf.Lerp(bonusBar.fillAmount, bonusDur * bonusInc, Time.deltaTime * 8f);
		}
	}

	public void InputCheck()
	{
	}

	public void InitLaunch()
	{
	}

	private void EndTally()
	{
		Core.Instance.BeginEndGamePhase();
		cravingWindow.SetActive(false);
		// A pending Unstun is cancelled so it can't restore zero gravity and the eating state
		// after the run has ended.
		CancelInvoke("Unstun");
	}

	public void EatType(string t)
	{
		// Taco, Taco, Taco gives bonusCount 0, 1, 2 and pays the triple bonus, after which the
		// count resets; a fourth Taco makes it 1.
		if (t == lastType)
		{
			bonusCount++;
			if (bonusCount >= 2)
			{
				TripleBonus(lastType);
				bonusCount = 0;
			}
		}
		else
		{
			// A change of type can start a craving for the new type, but only with no craving
			// active, while not on fire, and with cravingLaunchCount above cravingThresh.
			if (!craving && cravingLaunchCount > cravingThresh && !onFire)
			{
				cravingType = t;
				Craving();
			}
			bonusCount = 0;
		}
		lastType = t;
		// This check runs after Craving(), so the bite that starts a craving already counts toward
		// it.
		if (craving && cravingType == t)
		{
			cravingCount++;
			CraveUp();
		}
	}

	private void CraveUp()
	{
		cravingBar.fillAmount = cravingCount * cravingInc;
		if (cravingCount >= cravingGoal)
		{
			craving = false;
			cravesAchieved += 1f;
			Core.Instance.Player.GetComponent<Hero>().TurnOnEffect("BonusBlast");
			cravingType = string.Empty;
			// Half speed for the bonus zoom; BonusSpriteOff returns time scale to 1 as the zoom ends.
			Time.timeScale = 0.5f;
			Invoke("BonusSpriteOff", 2f);
			Camera.main.gameObject.SendMessage("BonusZoomIn", 2);
			Score(craveBonus);
			cravingCount = 0;
			cravingBar.fillAmount = cravingCount * cravingInc;
			cravingWindow.SetActive(false);
			galaxy[loc].SendMessage("CravingDone");
			foreach (GameObject accent in cravingAccents)
			{
				accent.SetActive(false);
			}
			foreach (GameObject icon in cravingIcon)
			{
				icon.SetActive(false);
			}
			// A huge threshold blocks any new craving until CravingRefactor re-arms it one second
			// later.
			cravingThresh = 9999999;
			Invoke("CravingRefactor", 1f);
		}
	}

	private void CravingRefactor()
	{
		cravingThresh = cravingThreshHold + ScoreBoard.Instance.Score;
		// The goal grows by 1.5 × crave count: with a base of 25, the second craving needs 37.5
		// bites and the third needs 75.
		cravingGoal = cravingHold * (cravesAchieved + cravesAchieved / 2f);
	}

	private void Craving()
	{
		if (!craving)
		{
			Bralarel_AudioManager.PlaySoundClip("CravingStart");
			cravingLaunchCount = 0;
			cravingInc = 1f / cravingGoal;
			craving = true;
			// The type names map to icon and accent indexes 0–5, so both arrays need six entries;
			// any other name shows no icon.
			if (cravingType == "Taco")
			{
				cravingIcon[0].SetActive(true);
				cravingAccents[0].SetActive(true);
			}
			else if (cravingType == "Sushi")
			{
				cravingIcon[1].SetActive(true);
				cravingAccents[1].SetActive(true);
			}
			else if (cravingType == "Cupcake")
			{
				cravingIcon[2].SetActive(true);
				cravingAccents[2].SetActive(true);
			}
			else if (cravingType == "Burger")
			{
				cravingIcon[3].SetActive(true);
				cravingAccents[3].SetActive(true);
			}
			else if (cravingType == "Ice Cream")
			{
				cravingIcon[4].SetActive(true);
				cravingAccents[4].SetActive(true);
			}
			else if (cravingType == "Donut")
			{
				cravingIcon[5].SetActive(true);
				cravingAccents[5].SetActive(true);
			}
			// Drops a scheduled PoopCountdown and refills poopTime for the duration of the craving
			// intro.
			CancelInvoke("PoopCountdown");
			poopTime = poopTimerVal;
			poopTimerText.text = string.Empty;
			cravingBlast.Play("CraveBubble");
			// The 1.8-second delay lets the CraveUp bubble animation play before the window opens.
			Invoke("CravingBonusMessage", 1.8f);
		}
	}

	private void CravingBonusMessage()
	{
		// Same type order as Craving, but the galaxy swap codes run 1–6, one above the icon
		// indexes.
		if (cravingType == "Taco")
		{
			galaxy[loc].SendMessage("CravingSwap", 1);
		}
		else if (cravingType == "Sushi")
		{
			galaxy[loc].SendMessage("CravingSwap", 2);
		}
		else if (cravingType == "Cupcake")
		{
			galaxy[loc].SendMessage("CravingSwap", 3);
		}
		else if (cravingType == "Burger")
		{
			galaxy[loc].SendMessage("CravingSwap", 4);
		}
		else if (cravingType == "Ice Cream")
		{
			galaxy[loc].SendMessage("CravingSwap", 5);
		}
		else if (cravingType == "Donut")
		{
			galaxy[loc].SendMessage("CravingSwap", 6);
		}
		cravingWindow.SetActive(true);
		cravingText.text = cravingType + " Craving!";
	}

	private void TripleBonus(string t)
	{
		Bralarel_AudioManager.PlaySoundClip("Triple");
		// Score is paid 0.75 seconds after the sound; Reward then schedules BonusSpriteOff, which
		// puts timeScale back to 1.
		Invoke("Reward", 0.75f);
	}

	private void Reward()
	{
		Score(tripleBonusAmt);
		Invoke("BonusSpriteOff", 0.5f);
	}

	private void BonusSpriteOff()
	{
		Time.timeScale = 1f;
	}

	private void BGSpawning()
	{
		if (!eating)
		{
			spawnController.BGSpawn(loc);
		}
	}

	private void AngryUnicorn()
	{
		Bralarel_AudioManager.PlaySoundClip("SugarStart");
		unicorn = true;
		charRig.Play("Unicorn");
		Core.Instance.Player.GetComponent<Hero>().TurnOnEffect("BonusStars");
		// UnicornOff and the BonusOff scheduled by BonusBar both fire after unicornDur, so the
		// effect and its bar end together.
		Invoke("UnicornOff", unicornDur);
		Camera.main.gameObject.SendMessage("ZoomInSweet", unicornDur);
		unicornBG.SetActive(true);
		// bonusDur and bonusBar have to be loaded before BonusBar, because it reads both.
		bonusDur = unicornDur;
		bonusBar = unicornBar;
		BonusBar();
	}

	private void UnicornOff()
	{
		charRig.Play("Normal");
		Core.Instance.Player.GetComponent<Hero>().TurnOffEffect("BonusStars");
		unicorn = false;
		SpawnControl.Instance.StarOff();
		unicornBG.SetActive(false);
	}

	private void StartLooking()
	{
		looking = true;
	}

	private void CatchFire()
	{
		Invoke("StartLooking", 0.2f);
		onFire = true;
		charRig.Play("FlyingOnFire");
		Bralarel_AudioManager.PlaySoundClip("Spicy");
		rigidB.AddForce(transform.up * (LaunchForce * 5f), ForceMode2D.Impulse);
		// Cancelled before rescheduling, so catching fire again restarts the full fireDur rather
		// than keeping the earlier end time.
		CancelInvoke("FireOut");
		fireEffect.SetActive(true);
		Camera.main.gameObject.SendMessage("FireZoomOut", fireDur);
		bonusDur = fireDur;
		bonusBar = spicyBar;
		BonusBar();
		Invoke("FireOut", fireDur);
	}

	private void BonusBar()
	{
		// Requires a non-zero bonusDur; a 6-second duration drains the bar by 1/6 per second.
		bonusInc = 1f / bonusDur;
		bonusBar.fillAmount = 1f;
		bonusActive = true;
		Invoke("BonusOff", bonusDur);
	}

	private void BonusOff()
	{
		bonusActive = false;
		bonusBar.fillAmount = 0f;
	}

	private void FireOut()
	{
		onFire = false;
		charRig.Play("Normal");
		fireEffect.SetActive(false);
	}

	private void MonsterCreate()
	{
		if (!monster.gameObject.activeSelf)
		{
			monster.gameObject.SetActive(true);
		}
	}

	private void OnCollisionEnter2D(Collision2D col)
	{
	}

	private void Eat(int t1, GameObject food)
	{
		screenflash.SetActive(true);
		Invoke("FlashOff", 0.025f);
		CancelInvoke("Unstun");
		if (!onFire)
		{
			charRig.SetInteger("YumState", 2);
		}
		// A t1 of 0 runs the bite branch and a t1 of 1 the launch branch; any other value only
		// flashes and notifies the food.
		if (t1 == 0)
		{
			collider.sharedMaterial = materials[1];
			CancelInvoke("StartLooking");
			looking = false;
			if (ScoreBoard.Instance.Score > sideAsteroidThresh)
			{
				SpawnControl.Instance.StartSideAsteroids();
			}
			// The first bite calls FinishFirstBite, which sets capped. Later bites restart the
			// countdown unless the unicorn is active or the food is tagged poop.
			if (!capped)
			{
				FinishFirstBite();
				ScoreBoard.Instance.ShowMe();
			}
			else if (!unicorn && food.gameObject.tag != "poop")
			{
				poopTime = poopTimerVal;
				poopTimerText.text = poopTime.ToString("F0");
				Invoke("PoopCountdown", 0.1f);
			}
			eating = true;
			rigidB.drag = Random.Range(0.2f, 0.8f);
			// Rolls 6–9 (four chances in ten) spin positive and rolls 0–5 spin negative, each with
			// a 36–45 impulse plus an 8–10 kick when angular velocity is below 50.
			int roll = Random.Range(0, 10);
			if (roll > 5)
			{
				float torque = Random.Range(36f, 45f);
				rigidB.AddTorque(torque, ForceMode2D.Impulse);
				if (rigidB.angularVelocity < 50f)
				{
					float kick = Random.Range(8f, 10f);
					rigidB.AddTorque(kick, ForceMode2D.Impulse);
				}
			}
			else
			{
				float torque = Random.Range(36f, 45f);
				rigidB.AddTorque(-torque, ForceMode2D.Impulse);
				if (rigidB.angularVelocity < 50f)
				{
					float kick = Random.Range(8f, 10f);
					rigidB.AddTorque(-kick, ForceMode2D.Impulse);
				}
			}
			if (capped)
			{
				Camera.main.gameObject.SendMessage("EatZoomOut");
			}
		}
		if (t1 == 1)
		{
			// Drag is zeroed so the LaunchForce * fireForce impulse isn't damped.
			rigidB.drag = 0f;
			rigidB.AddForce(transform.up * (LaunchForce * fireForce), ForceMode2D.Impulse);
			Invoke("BackToFlying", 0.5f);
		}
		food.SendMessage("Landed", gameObject);
	}

	private void ShieldBreak()
	{
		Core.Instance.Player.GetComponent<Hero>().BreakShield();
	}

	private void DeathPoop()
	{
		string[] sounds = { "ExplodeDeath1", "ExplodeDeath2", "ExplodeDeath3" };
		Bralarel_AudioManager.PlaySoundClip(sounds[Random.Range(0, sounds.Length)]);
	}

	public void FinishFirstBite()
	{
		capped = true;
		SpawnControl.Instance.InitSpawnInvokes();
		Camera.main.gameObject.SendMessage("Unzoom");
		Invoke("PoopCountdown", 0.1f);
	}

	private void BackToFlying()
	{
		if (!onFire)
		{
			charRig.SetInteger("YumState", 0);
		}
	}

	public void Score(int s)
	{
	}

	public void Stun()
	{
		string[] sounds = { "JunkDeath1", "JunkDeath2" };
		Bralarel_AudioManager.PlaySoundClip(sounds[Random.Range(0, sounds.Length)]);
		// CancelInvoke() with no name drops every pending invoke here, including the fire, unicorn
		// and bonus timers; EndTally is scheduled after it, so it still runs.
		CancelInvoke();
		timerActive = false;
		poopTimerText.text = string.Empty;
		alive = false;
		Invoke("EndTally", 1f);
		Core.Instance.Player.GetComponent<Hero>().Death("Impact");
		Camera.main.gameObject.SendMessage("ZoomInDeath");
	}

	private void PoopStun()
	{
		rigidB.sharedMaterial = materials[1];
		float torque = Random.Range(26f, 45f);
		rigidB.AddTorque(torque, ForceMode2D.Impulse);
		if (rigidB.angularVelocity < 50f)
		{
			float kick = Random.Range(8f, 10f);
			rigidB.AddTorque(kick, ForceMode2D.Impulse);
		}
		looking = false;
		timerActive = false;
		Invoke("PoopCountdownOff", 0f);
		charRig.Play("PoopStun");
		poopTimerText.text = string.Empty;
		stunned = true;
		stuck = true;
		eating = false;
		onFire = false;
		string[] sounds = { "pooStuck1", "pooStuck2", "pooStuck3" };
		Bralarel_AudioManager.PlaySoundClip(sounds[Random.Range(0, sounds.Length)]);
		Camera.main.gameObject.SendMessage("ZoomIn", stunDur);
		// Heavy gravity pulls the eater down during the stun; Unstun puts it back to 0 after
		// stunDur.
		rigidB.gravityScale = 6f;
		Invoke("Unstun", stunDur);
	}

	private void Unstun()
	{
		rigidB.gravityScale = 0f;
		Camera.main.gameObject.SendMessage("EatZoomOut");
		charRig.SetInteger("YumState", 2);
		stunned = false;
		eating = true;
	}
}
