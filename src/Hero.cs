/*
 * Controls the player's creature: it reads touch or space-bar input to charge and fire a launch
 * impulse, moves the creature with a Rigidbody2D, and reacts to what it hits by eating food,
 * taking damage, getting stunned or dying. A round runs Start, then the idle accents (Sleep, Wake,
 * StartAccent), CrateStart and InitLaunch, and then alternates Launch and Eat until Death or the
 * long-hold path through LongLaunch and EatCheck. Update and FixedUpdate handle input, the poop
 * countdown, the magnet pull, the speed cap and the nearby-food scan, while OnCollisionEnter2D
 * routes every contact. Flags such as eating, stunned, inLaunchState, isAlive and initLaunch are
 * shared by all these paths. Many steps are timed with Invoke and CancelInvoke by method name, so
 * renaming one of those methods silently breaks its timer.
 */
using System;
using MoreMountains.NiceVibrations;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Hero : MonoBehaviour
{
	public bool isAlive = true;
	public float LaunchForceMod = 1f;
	public float maxVelocity = 75f;
	public float maxVelocityMod = 1f;
	/// <summary>
	/// Stays true until CrateStart's delayed step clears it. While true, FixedUpdate only caps
	/// speed and skips the food scan, and the parameterless SetOneTouch does nothing.
	/// </summary>
	private bool inIntro = true;
	/// <summary>
	/// Scale of yumHolder for the next eat. It grows by 0.25 on each EatSound or EatCraveSound call
	/// and goes back to 1 in PitchReset.
	/// </summary>
	private float yumSize = 1f;
	public float yumColor = 96f;
	/// <summary>
	/// Chime pitch that climbs with each eat in a quick streak and drops back to 1 when PitchReset
	/// fires.
	/// </summary>
	private float chimePitch = 1f;
	public float pitchReset = 2f;
	public float TorqueMod = 1f;
	private bool inControl = true;
	public float PoopTimerValue = 3f;
	public float stunDur = 3f;
	public float fireForce = 260F;

	/// <summary>
	/// Remaining spare hits, from 2 down to 0, also used as the index of the heart to drop. A zap
	/// at health 2 drops hearts[2] and leaves 1, and a zap at 0 is fatal.
	/// </summary>
	[Space(10), Header("HealthStuff")]
	private int health = 2;
	/// <summary>
	/// Cleared for 2.9 seconds after a spoiled-food zap, so further spoiled contacts in that window
	/// do no damage.
	/// </summary>
	private bool vuln = true;

	/// <summary>
	/// Reset to 100 on each FixedUpdate and lowered to the distance of the nearest scanned food.
	/// This decides whether the nearest item is spoiled food that should trigger sweating.
	/// </summary>
	public float closestDist = 100f;
	/// <summary>
	/// Stays true until InitLaunch runs. While it is true and the score is at least 1, Update
	/// ignores all input, and StartAccent keeps rescheduling itself only while this holds.
	/// </summary>
	private bool initLaunch = true;

	private newCam cam;

	public GameObject trailHolder;
	public TrailControl trail;
	public TrailRenderer trailRibbon;

	public Animator CharRig;

	[Space(10), Header("AnimationStuff")]
	public GameObject[] bodyParts;
	public GameObject deathObject;
	public GameObject poopStuckObject;
	public GalaxyChooser galaxyCheck;


	public GameObject[] UnicornMeshes;
	public GameObject[] FireMeshes;
	public GameObject[] ZapMeshes;
	public GameObject[] BaseMeshes;

	[Space(10), Header("Physics Stuff")]
	public PhysicsMaterial2D[] BouncyMaterials;
	public float LaunchForce;
	private Rigidbody2D rb;
	private Collider2D coll;

	[Space(10), Header("Butt Stuff")]
	public Transform butt;
	public HeroEffect[] Effects;
	private bool eating;
	private bool stunned;
	private bool onFire;
	private bool isUnicorn;

	public GameObject buttFire;
	public GameObject Arrow;
	public GameObject SuperArrow;
	public Animator arrowAnim;

	public GameObject Shield;
	public GameObject Shieldbreak;
	public GameObject Screenflash;
	public bool shieldActive;
	public Animator shieldVisual;

	public ParticleSystem[] yum;
	public ParticleSystem[] yummi;
	public ParticleSystem[] swear;

	public GameObject EatenYum;
	public GameObject yumHolder;
	/// <summary>
	/// Counts EatSound calls from 0 to 4. On the fifth call the yummi particles play instead of yum
	/// and the count restarts.
	/// </summary>
	private int yCount;
	public float pitchInc;

	public GameObject sweeper;
	private GameObject trailHold;

	[Space(10), Header("Poop Timer stuff")]
	public Image PoopRadial;
	private float poopTimer;
	public Text PoopTimerText;
	private bool timerActive;
	private AudioSource chargeLoop;
	private AudioSource slowLoop;
	private bool fingerDown;
	public GameObject goldPoop;
	private bool goldMade;
	public GameObject emeraldPoop;
	private bool emeraldMade;
	public GameObject silverPoop;
	private bool silverMade;
	/// <summary>
	/// Set by every DropPoop and cleared two seconds later by PoopCoolReset. Rare poops can only
	/// roll while it is false.
	/// </summary>
	private bool poopCooldown;


	[Space(10), Header("Special Mode Stuff")]
	public float FireDuration;
	public GameObject FireEffect;
	public GameObject starModeEffect;
	public GameObject sweetTrail;
	public GameObject FireUI;
	public GameObject StunUI;

	[Space(10), Header("MonsterStuff")]
	public Monster monster;
	public Animator[] hearts;
	public GameObject frontRig;
	public GameObject goButton;
	public GameObject goButtonFlash;
	public Animator goButtonAnim;

	private Vector3 launchPos;
	private Vector3 landPos;
	/// <summary>
	/// Set by LongLaunch. The next Launch then schedules EatCheck, and any collision clears it and
	/// cancels that check.
	/// </summary>
	private bool egg;
	public TrailRenderer trail1;

	/// <summary>
	/// The spoiled item that started the sweat effect. FixedUpdate drops it once the hero is more
	/// than 25 units away.
	/// </summary>
	private GameObject sweatTarget;
	private bool sweating;

	public LayerMask scanlayers;
	private bool charging;

	private string musicTrack;
	private RoundStats rStats;

	public SpecialModeTimer ModeTimer;
	public bool inLaunchState;
	
	private bool oneTouchLaunch;
	private int oneTouchCounter;

	/// <summary>
	/// Set by PausingThisFrame. The next Update returns before reading input and clears it, so
	/// exactly one frame of input is ignored.
	/// </summary>
	private bool PauseFrame;
	public Button PauseButton;

	public bool Eating
	{
		get
		{
			return eating;
		}
	}
	public GameObject[] worms;
	public GameObject activeWorm;
	/// <summary>
	/// Score thresholds for switching worms. Index 0 is the lower bound for worms[1], and index 1
	/// is the upper bound for worms[1] and the lower bound for worms[2].
	/// </summary>
	public int[] wormRange;
	private GameObject whoosh;

	private NewIntroBubbles introBubble;
	private bool accent;
	private HapticsControl haptics;
	
	public GameObject rogues;
	public bool magnet;
	
	/// <summary>
	/// Caches scene objects by name and component, so the "Haptics", "WhooshMaker", "Enviroment"
	/// and "StartBubble" objects must exist in the scene. It also hides the go button, the whoosh
	/// and every worm until play begins.
	/// </summary>
	void Start()
	{
		// In the free build the hero has no spare health, so the first zap or bomb is fatal. The
		// middle heart also stands in slots 0 and 2 because damage code indexes hearts[health], and
		// the shine and death code reach all three, so each slot must hold a live heart.
		if (Core.Instance.free == true) {
			// Free version. No health
			health = 0;
			Destroy (hearts [0].gameObject);
			hearts [0] = hearts [1];
			Destroy (hearts [2].gameObject);
			hearts [2] = hearts [1];
		}
		
		haptics = GameObject.Find("Haptics").GetComponent<HapticsControl>();
		// Runs HeartShine every three seconds for the life of this component. It is never
		// cancelled in this class.
		InvokeRepeating("HeartShine", 3f, 3f);
		whoosh = GameObject.Find("WhooshMaker");
		whoosh.SetActive(false);
		goButton.SetActive(false);
		cam = Camera.main.GetComponent<newCam>();
		rb = GetComponent<Rigidbody2D>();
		coll = GetComponent<Collider2D>();
		foreach (GameObject go in worms) {
			go.SetActive(false);
		}
		galaxyCheck = GameObject.Find("Enviroment").GetComponent<GalaxyChooser>();
		introBubble = GameObject.Find("StartBubble").GetComponent<NewIntroBubbles>();
		
		rStats = ScoreBoard.Instance.gameObject.GetComponent<RoundStats>();
	}
	/// <summary>
	/// Returns which side of fwd the target lies on, relative to up, with a dead zone of ±0.2 on
	/// the dot product. For fwd (0,1,0), targetDir (1,0,0) and up (0,0,1), the cross product is
	/// (0,0,-1), the dot product is -1 and the result is -1.
	/// </summary>
	public float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up)
	{
		Vector3 perp = Vector3.Cross(fwd, targetDir);
		float  dir = Vector3.Dot(perp, up);

		if (dir > 0.2f)
		{
			return 1.0f;
		}
		else if (dir < -0.2f)
		{
			return -1.0f;
		}
		else
		{
			return 0f;
		}
	}

	public void CleanUp()
	{
	}


	void Update()
	{
		
		// Points the front rig along the direction of travel before any early return, so it keeps
		// turning even while paused, stunned or in spicy mode.
		frontRig.transform.up = rb.velocity.normalized;
		
		// Paused time, a stun or spicy mode blocks all input, the poop timer and the magnet. A
		// one-frame pause request is used up here.
		if (Time.timeScale == 0f || stunned || Core.Instance.CurrentGameState == GameState.SpicyMode || PauseFrame)
		{
			PauseFrame = false;
			return;
		}
		// Once the first food has scored but InitLaunch has not yet run, Update does nothing, so
		// the intro launch cannot be interrupted by input.
		if (ScoreBoard.Instance.Score >= 1 && initLaunch)
		{
			return;
		}
		
		
		// While charging, the launch fires when every finger has lifted. In one-touch mode, a
		// fresh touch begins charging, and it is only checked when not already charging.
		if (inLaunchState)
		{
			if ((Input.touchCount == 0))
			{
				InputCheckUp();
			}
			
		}
		else if (oneTouchLaunch && (!inLaunchState && (Input.touchCount > 0)))
		{
			if (((Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)))
			{
				InputCheckDown();
			}
		}

		
		// The space bar mirrors touch down and up, so charging and launching can be driven from a
		// keyboard.
		if (Input.GetKeyDown(KeyCode.Space))
		{
			InputCheckDown();
		}

		
		if (Input.GetKeyUp(KeyCode.Space))
		{
			InputCheckUp();
		}

		if (isAlive) {

			if(timerActive)
			{
				UpdatePoopTimer();
			}
		}


		// toss magnet
		if (magnet == true) {
			// A circle cast with a zero direction reports the colliders overlapping a 70-unit
			// radius. Each listed pickup is moved a fraction of the remaining gap toward the hero
			// per frame: at 60 fps, deltaTime × 0.75 is about 1.25 percent.
			RaycastHit2D[] hitAll = (Physics2D.CircleCastAll(transform.position, 70F, new Vector3(0, 0, 0)));
			for (int i = 0; i < hitAll.Length; i++) {

				if (hitAll [i].collider.tag == "coffee" || hitAll [i].collider.tag == "Coin" || hitAll [i].collider.tag == "inertGas" || hitAll [i].collider.tag == "poop" || hitAll [i].collider.tag == "1second" || hitAll [i].collider.tag == "spoiled" || hitAll [i].collider.tag == "sweet" || hitAll [i].collider.tag == "spicy") {
					hitAll [i].collider.transform.position = Vector3.Lerp (hitAll [i].collider.transform.position, transform.position, Time.deltaTime * 0.75f);
				}
			}
		}
	}



	/// <summary>
	/// Caps the speed in both phases. Outside the intro it also tracks nearby food for the
	/// animation and the sweat effect.
	/// </summary>
	void FixedUpdate()
	{
		if (!inIntro) {
			// The cap triggers when either axis exceeds maxVelocity × maxVelocityMod, and the
			// velocity is then rescaled to length maxVelocity in the same direction. With a limit
			// of 75, a velocity of (80, 0) becomes (75, 0), while (60, 60) passes the check
			// unchanged because neither axis exceeds 75.
			if (Mathf.Abs (rb.velocity.x) > maxVelocity * maxVelocityMod || Mathf.Abs (rb.velocity.y) > maxVelocity * maxVelocityMod) {
				// normalize the velocity vector
				Vector3 currentVel = rb.velocity.normalized;
				// multiply the normalized vector by the max velocity
				currentVel *= maxVelocity;
				// do not cap the z axis
				rb.velocity = currentVel;
			}

			// The sweat effect is dropped once the hero has moved more than 25 units from the
			// spoiled food that started it.
			if (sweatTarget != null) {
				
				float dist = Vector2.Distance (transform.position, sweatTarget.transform.position);
				if (dist > 25) {
					sweatTarget = null;
					sweating = false;
					TurnOffEffect ("Sweat");
				}
			}

			closestDist = 100;

			// The scan is skipped while eating or stunned, so the animation state those set is not
			// overwritten here.
			if (!eating && !stunned) {			
				
				RaycastHit2D[] hitAll = (Physics2D.CircleCastAll(transform.position, 28F, new Vector3(0, 0, 0), 28F, scanlayers));
				for (int i = 0; i < hitAll.Length; i++) {
					
					if (hitAll [i].collider.tag == "1second" || hitAll[i].collider.tag == "star" || hitAll[i].collider.tag == "spicy" || hitAll[i].collider.tag == "spoiled") {
						
						float dist = Vector2.Distance (transform.position, hitAll [i].collider.transform.position);
						
						// Any food closer than 18 units switches the rig into its anticipation
						// state (YumState 1), whether or not it is the nearest.
						if (dist < 18) {
							CharRig.SetInteger ("YumState", 1);
						}
						
						
						
						// Only the nearest scanned food decides the sweat state. Spoiled food
						// turns sweating on once, and any other nearest food turns it off.
						if (dist < closestDist) {
							closestDist = dist;
							if (hitAll [i].collider.gameObject.tag == "spoiled") {
								sweatTarget = hitAll [i].collider.gameObject;
								if (!sweating) {
									sweating = true;
									TurnOnEffect ("Sweat");
								}
							} else {
								sweatTarget = null;
								TurnOffEffect ("Sweat");
								sweating = false;
							}
						}
					}
					
				}
				
				// One or no hits counts as an empty neighbourhood. This resets the yum state,
				// unless a launch is charging, and clears sweating.
				if (hitAll.Length <= 1) {
					if (!charging) {
						CharRig.SetInteger ("YumState", 0);
					}
					TurnOffEffect ("Sweat");
					sweating = false;
					closestDist = 100;
				}
			}
		} else {
			if (Mathf.Abs (rb.velocity.x) > maxVelocity * maxVelocityMod || Mathf.Abs (rb.velocity.y) > maxVelocity * maxVelocityMod) {
				// normalize the velocity vector
				Vector3 currentVel = rb.velocity.normalized;
				// multiply the normalized vector by the max velocity
				currentVel *= maxVelocity * (1.0f);
				// do not cap the z axis
				rb.velocity = currentVel;
			}
		}
	}


	/// <summary>
	/// Counts down by frame time and forces a launch at zero. Launch clears timerActive, so this
	/// fires once per countdown. The radial fill is kept at zero throughout.
	/// </summary>
	private void UpdatePoopTimer()
	{
	
		PoopRadial.fillAmount = 0f;
		poopTimer -= Time.deltaTime;
		if (poopTimer <= 0)
		{
			PoopTimerText.text = 0.ToString("F0");
			rb.angularVelocity = 0f;
			Bralarel_AudioManager.StopLoopSoundClip(slowLoop); //goes with charging long push down
			fingerDown = false;

			Launch();
			PoopTimerText.text = string.Empty;
			PoopRadial.fillAmount = 0;
		}
	}

	/// <summary>
	/// Starts charging a launch. Nothing happens while dead or stunned, and each step scheduled
	/// here is cancelled again in InputCheckUp.
	/// </summary>
	public void InputCheckDown()
	{
		
		if (isAlive && !stunned)
		{
			inLaunchState = true;
			charging = true;
			// beginning of the input check
			haptics.TriggerSelection();
			
			// Holding for a full 60 seconds triggers LongLaunch. Releasing earlier cancels it.
			Invoke("LongLaunch", 60F);
			// Charging cuts the spin to a third and raises linear drag to 2, so the hero slows
			// while the player aims.
			rb.angularVelocity = rb.angularVelocity / 3F;
			rb.drag = 2f;
			Invoke("SlowSound", 0.3f);
			slowLoop = Bralarel_AudioManager.PlayLoopSoundClip("SlowDown");
			TurnOffEffect("Speed");
			goButtonAnim.SetInteger("Held", 1);
			cam.ZoomOutDelayed();
			TurnOnEffect("LaunchCharge");
			CharRig.SetInteger ("YumState", 5);
			Invoke("ArrowOn", 0.22F);
		}
	}

	/// <summary>
	/// Releases a charge and fires Launch. While dead it only clears fingerDown, and while stunned
	/// it does nothing, so a release during a stun is dropped.
	/// </summary>
	public void InputCheckUp()
	{
		if (isAlive)
		{
			// begin the 'Up' part of the input check
			if (!stunned)
			{
				// Cancels the arrow, slow-sound and long-hold timers from InputCheckDown, so none
				// of them fires after the release.
				CancelInvoke("ArrowOn");
				arrowAnim.SetInteger("ArrowState", 0);
				charging = false;
				goButtonAnim.SetInteger("Held", 0);
				ClearEffect("SpeedRev");
				CancelInvoke("SlowSound");
				CancelInvoke("LongLaunch");
				TurnOffEffect("LaunchCharge");
				if (slowLoop != null) {
					Bralarel_AudioManager.StopLoopSoundClip (slowLoop);
				}
				inLaunchState = false;
				rb.angularDrag = 0f;
				inControl = true;
				goButton.SetActive(true);
				Launch();
			}
		}
		else
		{
			fingerDown = false;
		}
	}

	/// <summary>
	/// Shows the aim arrow. The CancelInvoke drops any other pending ArrowOn calls, so overlapping
	/// schedules show it only once.
	/// </summary>
	private void ArrowOn()
	{
		CancelInvoke("ArrowOn");
		arrowAnim.SetInteger("ArrowState", 1);
	}
	/// <summary>
	/// Starts the reverse-speed effect 0.3 seconds into a charge, unless the hero is resting on
	/// food.
	/// </summary>
	private void SlowSound()
	{
		
		if (!eating) {
			TurnOnEffect ("SpeedRev");
		}
	}

	public void InitLaunch()
	{
		// This is called from the animation when the Hero launches after eating the first food.
		haptics.TriggerSelection();
		
		// Clearing initLaunch lets Update accept input after this launch and stops the idle
		// StartAccent loop from rescheduling.
		initLaunch = false;
		CancelInvoke("StartAccent");
		CancelInvoke("HungerBelly");
		CancelInvoke("HungerCry");
		ClearAllEffects ();
		introBubble.SafetyShutIt ();
		
		TurnOnEffect("LaunchCharge");
		PauseButton.interactable = false;
		InitTrail ();
		BralarelAnalyticTracker.Tracking = true;
		// The hero stays kinematic until the 0.9-second step. The coroutines then run by delay,
		// not by code order: impulse and spin at 0.9 s, camera follow at 0.95 s, zoom at 2.5 s and
		// drag 1.1 at 2.85 s.
		CharRig.Play("LaunchStart");
		PlayerPrefs.SetInt ("plays", PlayerPrefs.GetInt("plays",0)+1);
		StartCoroutine(FunctionHelper.WaitAndDo(0.9f , () => {
			

			TurnOffEffect("LaunchCharge");
			CharRig.Play("FlyingNormal");
			trail.Play() ;
			rb.isKinematic = false;
			// The opening impulse is LaunchForce × 5, compared with LaunchForce × LaunchForceMod ×
			// 3 for a normal Launch.
			rb.AddForce(transform.up * LaunchForce * 5, ForceMode2D.Impulse);
			float torq = UnityEngine.Random.Range(36f, 45f);
			rb.AddTorque(torq, ForceMode2D.Impulse);
		}));

		StartCoroutine(FunctionHelper.WaitAndDo(0.95f , () => {
			cam.CamOn(this.gameObject);
		}));
		StartCoroutine(FunctionHelper.WaitAndDo(2.85f , () => {
			rb.drag = 1.1f;
		}));

		StartCoroutine(FunctionHelper.WaitAndDo(2.5f , () => {
			cam.HeroZoomBeginning();
		}));
	}
	/// <summary>
	/// Starts the round 0.4 seconds after the crate is opened: it ends the intro, applies the saved
	/// one-touch setting, starts spawning, picks a music track and shows the score board.
	/// </summary>
	public void CrateStart(GameObject crate)
	{
		haptics.TriggerMediumImpact();
		
		StartCoroutine(FunctionHelper.WaitAndDo(0.4f, () => {
			Core.Instance.popupText.SetIntroTextAndPlay(GameObject.Find("Enviroment").GetComponent<GalaxyChooser>().introName );
			PauseButton.interactable = true;
			inIntro = false;
			// Reads the saved one-touch preference, which OneTouchSwap may already have applied; the
			// go button is disabled while one-touch is on.
			if (PlayerPrefs.GetInt ("OneTouch") == 1) {
				oneTouchCounter = 1;
				oneTouchLaunch = true;
				goButton.GetComponentInChildren<Button>(true).interactable  = !oneTouchLaunch;
			}
			Invoke ("ArrowOn", 1.05F);
			SpawnControl.Instance.InitSpawnInvokes();
			
			string[] tracks = {"MainTrack", "MainTrackAlt" }; 
			GameObject center = new GameObject ();
			// The camera target is placed past the hero on the line from the crate, at 1.25 times
			// the offset. With the crate at (0,0) and the hero at (8,0), the target sits at
			// (10,0).
			center.transform.position = crate.transform.position + ((transform.position - crate.transform.position) / 0.8f);
			cam.CamOn(center);
			musicTrack = tracks [UnityEngine.Random.Range (0, tracks.Length)];
			Bralarel_AudioManager.SetMusicTrack (musicTrack);
			ScoreBoard.Instance.ShowMe ();
			// If the player has not launched within four seconds, FlashCheck wakes or moves the
			// monster and flashes the go button. Launch cancels this.
			Invoke ("FlashCheck", 4F);
			
			goButton.SetActive (true);
		}));
	}

	/// <summary>
	/// Both setters only record the trail prefab. InitTrail instantiates it, so one of them must
	/// run before InitTrail is called from InitLaunch.
	/// </summary>
	public void SetTrail(TrailControl trailToSet)
	{
		trailHold = trailToSet.gameObject;
	}


	public void SkinTrail(GameObject trailNew)
	{
		trailHold = trailNew;
	}

	/// <summary>
	/// Creates the chosen trail under trailHolder at unit local scale and stores its TrailControl
	/// in trail, which Launch, Eat, Death and the collision handler use.
	/// </summary>
	public void InitTrail()
	{
		GameObject TrailTend = Instantiate(trailHold, trailHolder.transform.position, Quaternion.identity);
		trail = TrailTend.GetComponent<TrailControl>() ;
		TrailTend.transform.SetParent(trailHolder.transform);
		TrailTend.transform.localScale = Vector3.one;
	}

	void TapReminder()
	{
	}

	/// <summary>
	/// Acts only in NormalMode: it pushes the monster through MonsterCheck and flashes the go
	/// button if one exists.
	/// </summary>
	void FlashCheck()
	{
		
		if (Core.Instance.CurrentGameState == GameState.NormalMode) {
			MonsterCheck ();
			if (goButtonFlash != null) {
				goButtonFlash.SetActive (true);
			}
		} 
	}
		
	/// <summary>
	/// Stops every idle timer and effect before playing the sleep loop. One Doze accent follows
	/// after 1 to 6 seconds, and Wake cancels it.
	/// </summary>
	public void Sleep()
	{
		introBubble.ShutIt ();
		CancelInvoke ("StartAccent");
		CancelInvoke ("HungerBelly");
		CancelInvoke ("HungerCry");
		ClearAllEffects ();
		CharRig.Play("Sleep");
		Invoke ("Doze", UnityEngine.Random.Range (1F, 6F));
	}

	void Doze()
	{
		CharRig.Play("Sleep_Accent");
	}

	public void Wake()
	{
		CancelInvoke ("Wake");
		CancelInvoke ("Doze");
		CancelInvoke ("HungerBelly");
		CancelInvoke ("HungerCry");
		ClearAllEffects ();
		CharRig.Play("WaveJump");
		// Starts the idle accent cycle again after about six seconds.
		Invoke ("StartAccent", UnityEngine.Random.Range (6F, 6.5F));
	}
	/// <summary>
	/// Runs every 6 to 6.5 seconds until InitLaunch. Calls alternate between a random accent and a
	/// bubble line, using the accent flag. Of the five rolls 0 to 4, 3 and 4 give a cry with growl
	/// and sweat, 0 and 2 give a hunger growl, and 1 gives a sleep.
	/// </summary>
	void StartAccent()
	{
		if (initLaunch == true) {
			CancelInvoke ("HungerBelly");
			CancelInvoke ("HungerCry");
			CancelInvoke ("StartAccent");
			if (accent == false) {
				accent = true;
				int rand = UnityEngine.Random.Range (0, 5);
				if (rand == 3 || rand == 4) {
					CharRig.SetTrigger ("Cry");
					Invoke ("HungerBelly", 0.1F);
					Invoke ("HungerCry", 2.25F);
				}
				if (rand == 2 || rand == 0 || rand == 5) {
					CharRig.SetTrigger ("Hunger");
					Invoke ("HungerBelly", 0.1F);
				}
				if (rand == 1) {
					CharRig.SetTrigger ("Sleep");
					TurnOnEffect ("Sleep");
				}
			} else {
				introBubble.Talk ();
				accent = false;
			}
			Invoke ("StartAccent", UnityEngine.Random.Range (6F, 6.5F));
		}
	}
	/// <summary>
	/// Resets the idle animation and restarts the accent timer after a swap.
	/// </summary>
	public void Swapped()
	{
		CancelInvoke ("StartAccent");
		CancelInvoke ("HungerBelly");
		CancelInvoke ("HungerCry");
		CharRig.Play ("Wave");
		ClearAllEffects ();
		Invoke ("StartAccent", UnityEngine.Random.Range (6F, 6.5F));
	}
	void HungerBelly()
	{
		Bralarel_AudioManager.PlaySoundClip ("Growl");
		TurnOnEffect ("Hunger");
	}
	void HungerCry()
	{
		Bralarel_AudioManager.PlayVoxClip ("StuckVox");
		TurnOnEffect ("Sweat");
	}
	/// <summary>
	/// Keeps firing the wait accent every 8.5 to 12 seconds while the rig stays in the eating state
	/// (YumState 2), and stops once it leaves that state.
	/// </summary>
	void FlyAccent()
	{
		CancelInvoke ("FlyAccent");
		if (CharRig.GetInteger ("YumState") == 2) {
			CharRig.SetTrigger ("WaitTrigger");
			Invoke ("FlyAccent", UnityEngine.Random.Range (8.5F, 12F));
		}
	}

	/// <summary>
	/// Lands the hero on a food item and applies that food's effect. The first matching branch
	/// wins: junk does nothing, then special models 0 (spicy), 1 (star mode), the star food types,
	/// 3 (coin) and 2 (heart) are checked in that order, and anything else scores one point. The
	/// item is then hidden and worm progression is checked.
	/// </summary>
	public void Eat(GameObject itemEaten)
	{
		haptics.TriggerLightImpact();
		if (ScoreBoard.Instance.Score == 0) {
			cam.CamOn (this.gameObject);
		}
		Invoke ("ArrowOn", 0.85F);
		whoosh.SetActive(false);
		CancelInvoke ("FlyAccent");
		Invoke ("FlyAccent", UnityEngine.Random.Range (2.5F,5F));
		CharRig.SetInteger ("YumState", 2);
		CancelInvoke("EatCheck");
		trail.Stop();
		
		Invoke("FlashCheck", 5F);
		
		egg = false;
		// The distance from the last launch point to this landing is added to the lifetime
		// "distance" total in PlayerPrefs.
		landPos = transform.position;
		float distance = Vector3.Distance(landPos, launchPos);
		PlayerPrefs.SetFloat ("distance", PlayerPrefs.GetFloat ("distance", 0f) + distance);
		
		maxVelocityMod = 1f;
		Screenflash.SetActive(true);
		StartCoroutine(FunctionHelper.WaitAndDo(0.025f , () => {
			Screenflash.SetActive(false);
		}));
		goButton.SetActive(true);
		Invoke("TapReminder", 2f);
		// While eating is true, collisions take the resting branch instead of the flying branch,
		// and Update keeps waiting for the next launch input.
		eating = true;
		// Zero drag, together with the sweeper tag switched off, holds the hero's state while it
		// sits on the food. Launch switches the tag back.
		rb.drag = 0f;
		
		sweeper.tag = "sweeperOff";
		TurnOnEffect("EatLoop");
		TurnOffEffect("Speed");
		
		PlanetGenerator p = itemEaten.GetComponent<PlanetGenerator>();

		// Junk food runs only the shared landing steps above: no score, no torque and no camera
		// zoom.
		if (p.FoodType == FoodTypes.Junk) {
			// EATING A JUNK PLANET
			
		} else if (p.SpecialModels[0].activeSelf) {
			TurnOnEffect ("FireOn1");
			TurnOnEffect ("FireOn2");
			StartCoroutine(FunctionHelper.WaitAndDo(0.5f , () => {
				CharRig.SetInteger ("YumState", 0);
			}));
			// Eating spicy food switches the game to SpicyMode and immediately fires the hero
			// onward with a LaunchForce × fireForce impulse. Because of that, the sweeper tag is
			// restored here rather than waiting for Launch.
			Core.Instance.SetState ( GameState.SpicyMode);
			monster.FireHazard();
			rogues.SetActive (false);
			goButton.SetActive (false);

			Invoke("SpicyModeBegin", .2f);
			rb.angularVelocity = 0f;
			DropFirePoop();
			rb.AddForce(transform.up * (LaunchForce * fireForce), ForceMode2D.Impulse);
			sweeper.tag = "sweeper";
			// EATING A SPICY PLANET
		} else if (p.SpecialModels[1].activeSelf) {
			ScoreBoard.Instance.AddPointsToScore (1, p.FoodType);
			cam.HeroZoomEating ();
			DetermineTorqueAfterEating();
			StarModeBegin();
		} else if (p.FoodType == FoodTypes.StarBlue || p.FoodType == FoodTypes.StarPink || p.FoodType == FoodTypes.StarOrange || p.FoodType == FoodTypes.StarGreen) {
			PlayerPrefs.SetInt ("star",PlayerPrefs.GetInt("star",0)+1);
			cam.HeroZoomEating ();
			Bralarel_AudioManager.PlaySoundClip ("Gliss");
			ScoreBoard.Instance.AddPointsToScore (10, p.FoodType);
			ModeTimer.BumpUp (0.75f);
			cam.HeroZoomEating ();
			DetermineTorqueAfterEating ();
		} else if (p.SpecialModels[3].activeSelf) {
			Bralarel_AudioManager.PlaySoundClip ("Cash");
			Core.Instance.popupText.SetTextAndPlay(LocalizationManager.Instance.keys[20], "gold");
			cam.HeroZoomEating ();
			DetermineTorqueAfterEating ();
			ScoreBoard.Instance.AddCoins (1);
		} else if (p.SpecialModels[2].activeSelf) {
			cam.HeroZoomEating ();
			hearts [0].Play ("HeartIdle");
			PersistProg.HeartCount++;
			Bralarel_AudioManager.PlaySoundClip ("Gliss");
			GameObject.Find ("SkinChanger").SendMessage ("AllFlashOff");
			Core.Instance.popupText.SetTextAndPlay(LocalizationManager.Instance.keys[9], "normal");
			// Any missing health is refilled straight to 2, with all three hearts playing their
			// restore animation.
			if (health < 2) {
				health = 2;
				hearts [0].Play ("Restore");
				hearts [1].Play ("Restore");
				hearts [2].Play ("Restore");
				if (health == 2) {
					Core.Instance.Hurt = false;
				}
			}
			cam.HeroZoomEating ();
			DetermineTorqueAfterEating ();
		} else {
			cam.HeroZoomEating ();

			ScoreBoard.Instance.AddPointsToScore (1, p.FoodType);
			MonsterCheck();
			DetermineTorqueAfterEating();
		}
		
		p.gameObject.SetActive(false);

// For worms

		if (ScoreBoard.Instance.Score == 1) {
			SpawnControl.Instance.InitAstInvokes();
			worms[0].SetActive(true);
			cam.HeroZoomEating();
		}
		// A later worm replaces the current one only once the score passes its wormRange bound and
		// the hero is more than 200 units from activeWorm. With wormRange {10, 25}, scores 11 to
		// 25 bring in worms[1] and scores above 25 bring in worms[2].
		if (ScoreBoard.Instance.Score > wormRange[0] && ScoreBoard.Instance.Score <= wormRange[1] && worms[1].activeInHierarchy == false && Vector2.Distance(transform.localPosition, activeWorm.transform.position) > 200F) {
			worms[0].SetActive(false);
			worms[1].SetActive(true);
		}
		
		if (ScoreBoard.Instance.Score > wormRange[1] && worms[2].activeInHierarchy == false && Vector2.Distance(transform.localPosition, activeWorm.transform.position) > 200F) {
			worms[0].SetActive(false);
			worms[1].SetActive(false);
			worms[2].SetActive(true);
		}
		
	}
	
	/// <summary>
	/// Drag of 25 brings the hero to a near stop within a short time.
	/// </summary>
	public void StopThere()
	{
		rb.drag = 25f;
	}
	
	/// <summary>
	/// In spicy mode food is not landed on: each item is hidden, scores one point, drops a fire
	/// poop and gives a fresh LaunchForce × fireForce push, so the hero keeps moving.
	/// </summary>
	public void EatWhileSpicy(GameObject itemEaten)
	{
		haptics.TriggerLightImpact();
		
		rb.angularVelocity = 0f;
		DropFirePoop();
		ModeTimer.BumpUp (0.2f);
		itemEaten.SetActive (false);
		
		Screenflash.SetActive(true);
		StartCoroutine(FunctionHelper.WaitAndDo(0.025f , () => {
			Screenflash.SetActive(false);
		}));
		
		PlanetGenerator p = itemEaten.GetComponent<PlanetGenerator>();
		
		ScoreBoard.Instance.AddPointsToScore(1, p.FoodType);
		rb.AddForce(transform.up * (LaunchForce * fireForce), ForceMode2D.Impulse);
	}

	/// <summary>
	/// Sets drag and spin after eating or recovering. Near the monster (under 55 units), drag is
	/// 1.2 to 1.5, with angular drag 0.75 and a positive spin. Otherwise drag is 0.2 to 0.8 and the
	/// spin is positive on rolls 6 to 9 (40 percent) and negative on 0 to 5 (60 percent). An extra
	/// 8 to 10 is added in the same direction when the angular velocity reads under 75.
	/// </summary>
	private void DetermineTorqueAfterEating()
	{
		// Determines if the eat is overshoot or forward
		
		
		float monsDist = Vector3.Distance(transform.position, monster.transform.position);
		rb.angularVelocity = 0f;
		rb.drag = UnityEngine.Random.Range(0.2f, 0.8f);		

		if (monsDist < 55) {
			rb.drag = UnityEngine.Random.Range(1.2f, 1.5f);
			float amt = UnityEngine.Random.Range(36f, 45f);
			
			rb.angularDrag = 0.75f;
			rb.AddTorque(amt * TorqueMod, ForceMode2D.Impulse);
		} else {
			int ranCheck = UnityEngine.Random.Range (0, 10);
			if (ranCheck > 5) {
				float amt = UnityEngine.Random.Range (36f, 45f);
				rb.AddTorque (amt * TorqueMod, ForceMode2D.Impulse);
				if (rb.angularVelocity < 75f) {
					float rand = UnityEngine.Random.Range (8f, 10f);
					rb.AddTorque (rand * TorqueMod, ForceMode2D.Impulse);
				}
			} else {
				float gmt = UnityEngine.Random.Range (36f, 45f);
				rb.AddTorque (-gmt * TorqueMod, ForceMode2D.Impulse);
				if (rb.angularVelocity < 75f) {
					float rand = UnityEngine.Random.Range (8f, 10f);
					rb.AddTorque (-rand * TorqueMod, ForceMode2D.Impulse);
				}
			}
		}
	}

	/// <summary>
	/// The first call wakes the monster, and each later call makes it chase.
	/// </summary>
	void MonsterCheck()
	{

		if (monster.woken == false) {
			monster.WakeUp();
		} else {
			monster.Chase();
		}
	}

	/// <summary>
	/// Repeats the swim accent every 4.5 to 8 seconds while the rig stays in its neutral state
	/// (YumState 0).
	/// </summary>
	void SwimAccent()
	{
		CancelInvoke ("SwimAccent");
		if (CharRig.GetInteger ("YumState") == 0) {
			CharRig.SetTrigger ("SwimTrigger");
			Invoke ("SwimAccent", UnityEngine.Random.Range (4.5f, 8f));
		}
	}

	/// <summary>
	/// Fires the hero from its current pose. The camera and spawn checks run before the alive and
	/// stun guard, so they happen even when the launch itself is refused.
	/// </summary>
	public void Launch()
	{
		if (ScoreBoard.Instance.Score == 0) {
			cam.CamOn (this.gameObject);
		} else {
			cam.HeroZoomFlying();
		}
		
		// Spawning is restarted only below a score of 20 and only if it has stopped.
		if (ScoreBoard.Instance.Score < 20 && SpawnControl.Instance.foodSpawning == false) {
			SpawnControl.Instance.InitSpawnInvokes();
		}

		// LAUNCH THE HERO
		if (!isAlive || stunned)
		{
			return;
		}

		if (Core.Instance.CurrentGameState != GameState.UnicornMode) {
			ModeTimer.TurnOff();
		}
		
		
		CancelInvoke("FlashCheck");
		goButtonFlash.SetActive(false);
		launchPos = transform.position;
		CancelInvoke("LongLaunch");
		CancelInvoke("TapReminder");
		eating = false;
		timerActive = false;
		TurnOnEffect("Launch");
		TurnOnEffect("Speed");
		TurnOffEffect("EatLoop");
		sweeper.tag = "sweeper";
		// Restores the normal bouncy material, replacing the one a stun or spicy mode set.
		coll.sharedMaterial = BouncyMaterials[0];
		StopPoopTimer();
		CharRig.SetInteger ("YumState", 0);
		CancelInvoke ("SwimAccent");
		Invoke ("SwimAccent", UnityEngine.Random.Range (0.5f, 3F));
		string[] launches = { "Launch1", "Launch2", "Launch3" };
		Bralarel_AudioManager.PlaySoundClip (launches [UnityEngine.Random.Range (0, launches.Length)]);
		rb.drag = 0f;
		// Zeroing the velocity first makes the new direction depend only on transform.up, not on
		// the earlier drift. With LaunchForce 10 and LaunchForceMod 1, the impulse is 30 along up.
		rb.velocity = Vector2.zero;
		

		rb.AddForce(transform.up * (LaunchForce * LaunchForceMod * 3), ForceMode2D.Impulse);
		rb.angularVelocity = 0f;

		// Rolls 6 to 9 (40 percent) spin one way and 0 to 5 (60 percent) the other way, each by 36
		// to 45 times TorqueMod. 8 to 10 more is added when the angular velocity reads under 50.
		int ranCheck = UnityEngine.Random.Range (0, 10);
		if (ranCheck > 5) {
			float amt = UnityEngine.Random.Range(36f, 45f);
			rb.AddTorque(amt * TorqueMod, ForceMode2D.Impulse);
			if (rb.angularVelocity < 50f) {
				float rand = UnityEngine.Random.Range(8f, 10f);
				rb.AddTorque(rand * TorqueMod, ForceMode2D.Impulse);
			}
		} else {
			float gmt = UnityEngine.Random.Range(36f, 45f);
			rb.AddTorque(gmt * -TorqueMod, ForceMode2D.Impulse);
			if (rb.angularVelocity < 50f) {
				float rand = UnityEngine.Random.Range(8f, 10f);
				rb.AddTorque(rand * -TorqueMod, ForceMode2D.Impulse);
			}
		}
		
		// In UnicornMode there is no trail and no poop, and a burst of eight SweetBlast particles
		// is shown instead.
		if (Core.Instance.CurrentGameState != GameState.UnicornMode) {
			trail.Play();
			DropPoop();
		} else {
			EmitEffect ("SweetBlast", 8);
		}
		

		
		
		// After a long hold, the easter-egg check runs 0.25 seconds after launch, unless a
		// collision cancels it first.
		if (egg)
		{
			Invoke("EatCheck", 0.25f);
		}
		
		whoosh.SetActive(true);
	}

	/// <summary>
	/// Ends the run. Every call does the shared teardown, and the death key picks the extra
	/// sequence: "Impact", "Monster" or "MonsterMeteor". Any other string stops after the teardown
	/// and never calls BeginEndGamePhase.
	/// </summary>
	public void Death(string death)
	{
		BralarelAnalyticTracker.HowHeDied = death;
		
		CancelInvoke ("LongLaunch");
		CancelInvoke ("EatCheck");
		ModeTimer.TurnOff();
		SpawnControl.Instance.StopFoodSpawning();
		ScoreBoard.Instance.HideMe();
		StunUI.SetActive(false);
		// With gravity off, isAlive false and drag 100, the body stops almost at once and ignores
		// further input and collisions.
		rb.gravityScale = 0f;
		isAlive = false;

		poopStuckObject.SetActive(false);
		Bralarel_AudioManager.StopLoopSoundClip(slowLoop);
		rStats.EndGameStats();
		if (goButton != null) {
			Destroy (goButton);
		}
			isAlive = false;
			arrowAnim.SetInteger("ArrowState", 0);
			CancelInvoke("ArrowOn");
		trail.Stop();
		
		CancelInvoke("TapReminder");
		
		CancelInvoke("LongLaunch");
		CancelInvoke("EatCheck");
		egg = false;
		rb.drag = 100f;

		// An impact shows the death animation for one second, then swaps in deathObject. The
		// end-game phase follows at two seconds and the hint at three, the hint only when
		// Core.Instance.free is false.
		if (death == "Impact") {
			StartCoroutine(FunctionHelper.WaitAndDo(2f , () => {
                Core.Instance.BeginEndGamePhase();
			}));
            Core.Instance.popupText.SetTextAndPlay(LocalizationManager.Instance.keys[21], "fire");
            PersistProg.ZapCount++;
            monster.ForgetIt();
            CharRig.Play("Death_Impact");
			StartCoroutine(FunctionHelper.WaitAndDo(1f , () => {
				Bralarel_AudioManager.PlayVoxClip("Hurt");
				deathObject.SetActive(true);
				CharRig.gameObject.SetActive(false);
			}));
			TurnOffAllEffects();
			StartCoroutine(FunctionHelper.WaitAndDo(3f , () => {
				if (Core.Instance.free == false) {
					Core.Instance.hintText.SetTextAndPlay(LocalizationManager.Instance.keys[28], "normal");
				}
			}));
		}

		// Being eaten hides the rig, the hearts and the body parts at once and shows EatenYum. The
		// end-game phase starts after one second.
		if (death == "Monster") {
			CharRig.gameObject.SetActive(false);
			Core.Instance.popupText.SetTextAndPlay(LocalizationManager.Instance.keys[22], "fire");
			haptics.TriggerFailure();
			PlayerPrefs.SetInt ("monster",PlayerPrefs.GetInt("monster",0)+1);
			hearts[0].gameObject.SetActive(false);
			hearts[1].gameObject.SetActive(false);
			hearts[2].gameObject.SetActive(false);
			foreach (GameObject go in bodyParts) {
				go.SetActive(false);
			}
			isAlive = false;
			cam.ZoomInDeath();
			EatenYum.SetActive(true);
			Bralarel_AudioManager.PlaySoundClip("Hurt");

			StartCoroutine(FunctionHelper.WaitAndDo(1f , () => {
                Core.Instance.BeginEndGamePhase();
			}));
			TurnOffAllEffects();
			StartCoroutine(FunctionHelper.WaitAndDo(1.5f , () => {
				if (Core.Instance.free == false) {
					Core.Instance.hintText.SetTextAndPlay(LocalizationManager.Instance.keys[29], "normal");
				}
			}));
			CharRig.Play ("Death_Monster");
		}

		// The same as the monster death, plus ForgetIt, its own PlayerPrefs counter and a
		// two-second delay before the end-game phase.
		if (death == "MonsterMeteor") {
			CharRig.gameObject.SetActive(false);
			monster.ForgetIt();
			haptics.TriggerFailure();
			Core.Instance.popupText.SetTextAndPlay(LocalizationManager.Instance.keys[22], "fire");
			PlayerPrefs.SetInt ("MonsterMeteor",PlayerPrefs.GetInt("MonsterMeteor",0)+1);
			hearts[0].gameObject.SetActive(false);
			hearts[1].gameObject.SetActive(false);
			hearts[2].gameObject.SetActive(false);
			foreach (GameObject go in bodyParts) {
				go.SetActive(false);
			}
			isAlive = false;
			cam.ZoomInDeath();
			EatenYum.SetActive(true);
			Bralarel_AudioManager.PlayVoxClip("Hurt");
			StartCoroutine(FunctionHelper.WaitAndDo(2f , () => {
                Core.Instance.BeginEndGamePhase();
			}));
			TurnOffAllEffects();
			StartCoroutine(FunctionHelper.WaitAndDo(1.8f , () => {
				if (Core.Instance.free == false) {
					Core.Instance.hintText.SetTextAndPlay(LocalizationManager.Instance.keys[30], "normal");
				}
			}));
			CharRig.Play ("Death_Monster");
		}
		
	}
	public void BreakShield()
	{
		Shield.SetActive(false);
		Shieldbreak.SetActive(true);
	}
	/// <summary>
	/// The effect helpers below search Effects linearly by Name and act on the first match. A name
	/// with no match only logs an error, so a mistyped name fails quietly during play.
	/// </summary>
	public void TurnOnEffect(string effectName)
	{
		for (int i = 0; i < Effects.Length; i++)
		{
			if (Effects[i].Name == effectName)
			{
				Effects[i].ParticleSys.Play();
				return;
			}
		}
		Debug.LogError("Trying to turn on the effect: " + effectName + " and it does not exist");
	}
	public void MoveAndTurnOnEffect (string effectName, Vector3 pos) {
		for (int i = 0; i < Effects.Length; i++)
		{
			if (Effects[i].Name == effectName)
			{
				Effects[i].ParticleSys.gameObject.transform.position = pos;
				Effects[i].ParticleSys.Play();
				return;
			}
		}
		Debug.LogError("Trying to turn on the effect: " + effectName + " and it does not exist");
	}
	public void TurnOffEffect(string effectName)
	{
		for (int i = 0; i < Effects.Length; i++)
		{
			if (Effects[i].Name == effectName)
			{
				Effects[i].ParticleSys.Stop();
				return;
			}
		}
		Debug.LogError("Trying to turn off the effect: " + effectName + " and it does not exist");
	}
	
	public void EmitEffect (string effectName, int amt) {
		for (int i = 0; i < Effects.Length; i++)
		{
			if (Effects[i].Name == effectName)
			{
				Effects[i].ParticleSys.Emit(amt);
				return;
			}
		}
		Debug.LogError("Trying to turn off the effect: " + effectName + " and it does not exist");
	}

	/// <summary>
	/// Clears the live particles before stopping, so the effect vanishes at once instead of fading
	/// out.
	/// </summary>
	public void ClearEffect(string effectName)
	{
		for (int i = 0; i < Effects.Length; i++)
		{
			if (Effects[i].Name == effectName)
			{
				Effects[i].ParticleSys.Clear();
				Effects[i].ParticleSys.Stop();
				
				return;
			}
		}
		Debug.LogError("Trying to turn off the effect: " + effectName + " and it does not exist");
	}
	
	public void TurnOffAllEffects()
	{
		for (int i = 0; i < Effects.Length; i++)
		{
			Effects[i].ParticleSys.Stop();
		}
	}
	/// <summary>
	/// Stops and clears every effect. This is used to reset all visuals between idle, sleep and
	/// launch states.
	/// </summary>
	public void ClearAllEffects () {
		for (int i = 0; i < Effects.Length; i++)
		{
			Effects[i].ParticleSys.Stop();
			Effects[i].ParticleSys.Clear();
		}
	}
	/// <summary>
	/// Gold has a 1-in-100 roll, silver a 1-in-40 roll and emerald a 1-in-5000 roll. Each is tried
	/// only if the ones before it were not rolled. All need a score of at least 5 and no cooldown,
	/// and each is made at most once per Hero instance.
	/// </summary>
	private void DropPoop()
	{
		// Cancelling the old reset means each launch within two seconds of the last pushes the
		// cooldown end further out.
		CancelInvoke ("PoopCoolReset");
		// Every launch outside UnicornMode counts toward the lifetime "poops" total, whatever kind
		// of poop is dropped.
		PlayerPrefs.SetInt ("poops",PlayerPrefs.GetInt("poops",0)+1);
		int pooRoll = UnityEngine.Random.Range (0, 100);
		int silRoll = UnityEngine.Random.Range (0, 40);
		int emrRoll = UnityEngine.Random.Range (0, 5000);


		
		if (pooRoll == 42 && goldMade == false && ScoreBoard.Instance.Score >= 5 && poopCooldown == false) {
			goldMade = true;
			Instantiate (goldPoop, butt.transform.position, Quaternion.identity);
			Bralarel_AudioManager.PlaySoundClip ("Gliss");
		} else if (silRoll == 24 && silverMade == false  && ScoreBoard.Instance.Score >= 5 && poopCooldown == false){
			silverMade = true;
			Instantiate (silverPoop, butt.transform.position, Quaternion.identity);
			Bralarel_AudioManager.PlaySoundClip ("Gliss");
		} else if (emrRoll == 2500 && emeraldMade == false  && ScoreBoard.Instance.Score >= 5 && poopCooldown == false){
			emeraldMade = true;
			Instantiate (emeraldPoop, butt.transform.position, Quaternion.identity);
			Bralarel_AudioManager.PlaySoundClip ("Gliss");
		} 
		
		else {
			GameObject go = SpawnControl.Instance.SpawnDriftPoops();
			
			go.transform.position = butt.transform.position;
			// The vector from the poop to the hero is negated, so the drift poop is pushed away
			// from the hero by an impulse equal to their separation, with a random spin of ±4.
			Vector2 forceDir = transform.position - go.transform.position;
			Rigidbody2D grb = go.GetComponent<Rigidbody2D>();
			
			grb.AddForce(forceDir * -1, ForceMode2D.Impulse);
			grb.AddTorque(UnityEngine.Random.Range(-4f,4f), ForceMode2D.Impulse);
		}
		poopCooldown = true;
		Invoke ("PoopCoolReset", 2F);
	}

	void PoopCoolReset()
	{
		poopCooldown = false;
	}
	
	private void DropFirePoop()
	{
		
		GameObject go = SpawnControl.Instance.SpawnFirePoops();
		
		go.transform.position = butt.transform.position;

	}
	/// <summary>
	/// Plays the white craving burst and two chimes 0.1 seconds apart, the second 2 × pitchInc
	/// higher. The size, colour and pitch progress is shared with EatSound, and the reset timer is
	/// pushed back on each call.
	/// </summary>
	public void EatCraveSound() {
		foreach(ParticleSystem ps in yummi)
		{
			var main = ps.main;
			main.startColor = new Color (255f / 255f, 255f / 255f, 255f / 255f);
			ps.Play ();
		}
		CancelInvoke ("PitchReset");
		Bralarel_AudioManager.PlayChime(chimePitch);
		StartCoroutine(FunctionHelper.WaitAndDo(0.1f , () => {
			chimePitch = chimePitch + (pitchInc*2);
			Bralarel_AudioManager.PlayChime(chimePitch);
		}));

		Invoke("PitchReset", pitchReset);
		yumSize = yumSize + 0.25f;
		yumColor = yumColor + 25;
		
	}
	/// <summary>
	/// Each call in a streak raises the chime by pitchInc and the red channel of the particle
	/// colour by 25. With pitchInc 0.1, the chimes go 1.0, 1.1, 1.2, and the red channel goes 96,
	/// 121, 146 out of 255.
	/// </summary>
	public void EatSound()
	{
		yumHolder.transform.localScale = new Vector3 (yumSize, yumSize, yumSize);
		if (yCount == 4) {
			foreach(ParticleSystem ps in yummi)
			{
				var main = ps.main;
				main.startColor = new Color (yumColor / 255f, 1f, 1f);
				ps.Play ();
			}
			yCount = 0;
		} else {
			foreach(ParticleSystem ps in yum)
			{
				var main = ps.main;
				main.startColor =new Color (yumColor / 255f, 1f, 1f);
				ps.Play ();
			}
			yCount++;
		}
		string[] vox = {"Chomp1", "Chomp2", "Chomp3" };
		Bralarel_AudioManager.PlayVoxClip(vox[UnityEngine.Random.Range(0,vox.Length)]);
		CancelInvoke ("PitchReset");
		Bralarel_AudioManager.PlayChime(chimePitch);
		Invoke("PitchReset", pitchReset);
		chimePitch = chimePitch + pitchInc;
		yumSize = yumSize + 0.25f;
		yumColor = yumColor + 25;
	}
	/// <summary>
	/// Runs pitchReset seconds after the last eat sound and resets the streak's size, colour, pitch
	/// and particle count.
	/// </summary>
	void PitchReset()
	{
		yumSize = 1f;
		yumColor = 96;
		yCount = 0;
		chimePitch = 1f;
	}
	
	/// <summary>
	/// The collect handlers add 50, 100 and 1000 points, show a popup and bump a saved lifetime
	/// counter.
	/// </summary>
	private void SilverCollect()
	{
		Core.Instance.popupText.SetTextAndPlay(LocalizationManager.Instance.keys[23] + "\n+50!", "normal");
		ScoreBoard.Instance.AddPointsToScore(50);

		BralarelSaveLoad.SaveInt("SilverPoop", PlayerPrefs.GetInt("SilverPoop",0)+1);
		TurnOnEffect("GoldEat");
		
	}
	
	private void GoldCollect()
	{
		Core.Instance.popupText.SetTextAndPlay(LocalizationManager.Instance.keys[24] + "\n+100!", "gold");
		ScoreBoard.Instance.AddPointsToScore(100);
		
		BralarelSaveLoad.SaveInt("GoldPoop", PlayerPrefs.GetInt("GoldPoop",0)+1);
		TurnOnEffect("GoldEat");
		
	}
	private void EmeraldCollect()
	{
		Core.Instance.popupText.SetTextAndPlay(LocalizationManager.Instance.keys[25] + "\n+1000!", "gold");
		ScoreBoard.Instance.AddPointsToScore(1000);
		
		BralarelSaveLoad.SaveInt("EmeraldPoop", PlayerPrefs.GetInt("EmeraldPoop",0)+1);
		TurnOnEffect("GoldEat");
		
	}
	/// <summary>
	/// A shield bubble is picked up only when no shield is active. Touching one while shielded pops
	/// that bubble instead.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "bubble")
		{
			if (shieldActive == false)
			{
				Core.Instance.popupText.SetTextAndPlay(LocalizationManager.Instance.keys[55], "normal");
				
				shieldVisual.Play ("Activate");
				Bralarel_AudioManager.PlaySoundClip ("BubbleOn");
				shieldActive = true;
				haptics.TriggerLightImpact();
				col.gameObject.SendMessage("Collected", SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				Bralarel_AudioManager.PlaySoundClip ("BubblePop");
				col.gameObject.SendMessage("Popped", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// Drops an active shield with its pop animation and sound. Nothing happens without a shield.
	/// </summary>
	public void Pop()
	{
		if (shieldActive)
		{
			shieldActive = false;
			shieldVisual.Play("Pop");
			Bralarel_AudioManager.PlaySoundClip("BubblePop");
		}
	}
	/// <summary>
	/// Handles every contact while alive. Each contact clears the trail and cancels the pending
	/// easter-egg check. The later blocks are separate ifs, so one contact can trigger several of
	/// them.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col)
	{
		
		if (isAlive)
		{
				haptics.TriggerLightImpact();
				trail.Clear();
				CancelInvoke("EatCheck");
				egg = false;
				
				// Gold, silver and emerald poops are collected in any state. In spicy mode each
				// one also gives the fire boost.
				if (col.gameObject.tag == "goldpoop") {
					col.gameObject.SetActive (false);
					GoldCollect ();
					if (Core.Instance.CurrentGameState == GameState.SpicyMode) {
						rb.angularVelocity = 0f;
						rb.AddForce (transform.up * (LaunchForce * fireForce), ForceMode2D.Impulse);
					}
				}
				if (col.gameObject.tag == "silverpoop") {
					col.gameObject.SetActive (false);
					SilverCollect ();
					if (Core.Instance.CurrentGameState == GameState.SpicyMode) {
						rb.angularVelocity = 0f;
						rb.AddForce (transform.up * (LaunchForce * fireForce), ForceMode2D.Impulse);
					}
				}
				
				if (col.gameObject.tag == "emeraldpoop") {
					col.gameObject.SetActive (false);
					EmeraldCollect ();
					if (Core.Instance.CurrentGameState == GameState.SpicyMode) {
						rb.angularVelocity = 0f;
						rb.AddForce (transform.up * (LaunchForce * fireForce), ForceMode2D.Impulse);
					}
				}
				
				// While resting on food, a hit from poop stuns (except in spicy mode), outside
				// NormalMode a mountain is destroyed, and otherwise only sounds play.
				if (eating) {
					if (col.gameObject.tag == "poop" && Core.Instance.CurrentGameState != GameState.SpicyMode) {
						Stun();
						col.gameObject.SetActive(false);
					}
					if (col.gameObject.tag == "mountain") {
						if (Core.Instance.CurrentGameState != GameState.NormalMode) {
							haptics.TriggerMediumImpact();
							col.gameObject.GetComponent<Asteroid>().Destroyed();
						} else {
							Bralarel_AudioManager.PlaySoundClip("MeteorBounce");
						}
						
					}
					
					if (col.gameObject.tag == "crate") {	
						haptics.TriggerMediumImpact();
					}
					
					if (col.gameObject.tag == "spoiled") {
						Bralarel_AudioManager.PlaySoundClip("Zap");
					} else {
						Bralarel_AudioManager.PlaySoundClip("Bounce");
					}
				}
				
				
				if (!eating && !stunned) {
					
					// In flight, a food contact eats it. Outside spicy mode the hero is moved
					// halfway to the food: hero (0,0) and food (10,0) give (5,0).
					if (col.gameObject.tag == "HealthUp" || col.gameObject.tag == "Coin" || col.gameObject.tag == "1second" || col.gameObject.tag == "spicy" || col.gameObject.tag == "sweet" || col.gameObject.tag == "star") {
						MoveAndTurnOnEffect ("EatEffect", col.gameObject.transform.position);
						if (Core.Instance.CurrentGameState != GameState.SpicyMode) {
							Eat (col.gameObject);
							transform.position = ((col.gameObject.transform.position - transform.position) / 2) + transform.position;
						} else
						{
							EatWhileSpicy(col.gameObject);
						}
					} else 				
						if (col.gameObject.tag == "poop") {
							if (Core.Instance.CurrentGameState != GameState.SpicyMode) {
								Stun ();
								col.gameObject.SetActive (false);
							}
						} else if (col.gameObject.tag == "crate") {
							// In spicy mode crates and mountains are smashed, and the hero is
							// pushed along frontRig's up direction (its direction of travel) with
							// zero drag, so it carries on through them.
							if (Core.Instance.CurrentGameState == GameState.SpicyMode) {
								col.gameObject.GetComponent<Crate> ().Destroyed ();
								rb.drag = 0;
								rb.AddForce (frontRig.transform.up * (LaunchForce * fireForce), ForceMode2D.Impulse);
								haptics.TriggerMediumImpact();
							}
						} else if (col.gameObject.tag == "mountain") {
							
							if (Core.Instance.CurrentGameState != GameState.NormalMode) {
								PersistProg.SmashCount++;
								haptics.TriggerMediumImpact();
								
								col.gameObject.GetComponent<Asteroid> ().Destroyed ();
								rb.drag = 0f;
								rb.AddForce (frontRig.transform.up * (LaunchForce * fireForce), ForceMode2D.Impulse);
							} else {
								haptics.TriggerMediumImpact();
								PlayerPrefs.SetInt ("astbounce", PlayerPrefs.GetInt ("astbounce", 0) + 1);
								Bralarel_AudioManager.PlaySoundClip ("MeteorBounce");
								Bralarel_AudioManager.PlayVoxClip ("Hurt");
								CharRig.Play ("Annoyed");
								foreach (ParticleSystem effect in swear) {
									effect.Play ();
								}
							}
						}
				}
				
				// Spoiled food in normal play is absorbed by the shield first, then by a spare
				// heart, and with no spare health it is fatal. In spicy mode it is removed and
				// gives a boost.
				if (col.gameObject.tag == "spoiled") {
					if (Core.Instance.CurrentGameState != GameState.SpicyMode) {
						
						haptics.TriggerWarning();
						if (shieldActive) {
							
							Bralarel_AudioManager.PlaySoundClip ("Zap");
							shieldVisual.Play ("Pop");
							Bralarel_AudioManager.PlaySoundClip ("BubblePop");
							shieldActive = false;
							// The shield knock-back pushes the hero away from the spoiled item
							// with a force of 15.5 times their separation, so a farther hit pushes
							// harder.
							Vector2 forceDir = transform.position - col.transform.position;
							rb.AddForce (forceDir * 15.5f, ForceMode2D.Impulse);
						} else if (health > 0) {
							if (vuln) {
							
								monster.Vuln ();
								TurnOnEffect ("Zapped");
								foreach (GameObject go in ZapMeshes) {
									go.SetActive (true);
								}
								CharRig.Play ("Zap");
								foreach (ParticleSystem effect in swear) {
									effect.Play ();
								}
								Bralarel_AudioManager.PlaySoundClip ("Zap");
								Bralarel_AudioManager.PlayVoxClip ("Hurt");
								// The heart at the current index drops before the decrement: at
								// health 2, hearts[2] drops and 1 remains. Reaching 0 pulses
								// hearts[0] and flashes the skin.
								hearts [health].Play ("Drop");
								health--;
								if (health == 0) {
									hearts [health].Play ("Pulse");
									GameObject.Find ("SkinChanger").SendMessage ("SkinFlash");
								}
								PersistProg.ZapCount++;
								Core.Instance.Hurt = true;
								vuln = false;
								// After 2.9 seconds vuln returns, the zap meshes hide and the
								// monster goes back to normal.
								StartCoroutine(FunctionHelper.WaitAndDo(2.9f , () => {
									monster.Normal();
									vuln = true;
									foreach (GameObject go in ZapMeshes) {
										go.SetActive (false);
									}
								}));
							}
						} else {
							
							if (vuln) {
								foreach (GameObject go in ZapMeshes) {
									go.SetActive (true);
								}
								Bralarel_AudioManager.PlaySoundClip ("Zap");
								Bralarel_AudioManager.PlayVoxClip ("Hurt");
								TurnOnEffect ("Zapped");
								hearts [health].Play ("Drop");
								rb.drag = 100f;
								Death ("Impact");
							}
						}
					} else {
						col.gameObject.SetActive(false);
						rb.AddForce(transform.up * (LaunchForce * fireForce), ForceMode2D.Impulse);
					}
				}
				// While stunned, every contact plays the bounce sound, or the zap sound for
				// spoiled food when no shield is up.
				if(stunned == true)
				{
					if (col.gameObject.tag == "spoiled" && shieldActive == false)
					{
						Bralarel_AudioManager.PlaySoundClip("Zap");
					}
					else
					{
						Bralarel_AudioManager.PlaySoundClip("Bounce");
					}
				}
				if(vuln == false && col.gameObject.tag == "sleepmonster")
				{
					monster.Zap();
				}
				if (shieldActive)
				{
					shieldVisual.Play("Activate");
				}
				
		}
	}

	/// <summary>
	/// Applies a bomb hit, in NormalMode only. The shield check sits inside the health &gt; 0
	/// branch, so with no spare health the hit goes straight to Death("Impact").
	/// </summary>
	public void BombHit() {
		if (Core.Instance.CurrentGameState == GameState.NormalMode) {
			
			haptics.TriggerWarning();
			if (health > 0) {
				if (shieldActive) {
					
					Bralarel_AudioManager.PlaySoundClip ("Zap");
					shieldVisual.Play ("Pop");
					Bralarel_AudioManager.PlaySoundClip ("BubblePop");
					shieldActive = false;
				} else {
					
					CharRig.Play ("Zap");
					foreach (ParticleSystem effect in swear) {
						effect.Play ();
					}
					Bralarel_AudioManager.PlayVoxClip ("Hurt");
					hearts [health].Play ("Drop");
					health--;
					if (health == 0) {
						hearts [health].Play ("Pulse");
						GameObject.Find ("SkinChanger").SendMessage ("SkinFlash");
					}
					Core.Instance.Hurt = true;
				}
			} else {
				
				Bralarel_AudioManager.PlayVoxClip ("Hurt");
				hearts [health].Play ("Drop");
				rb.drag = 100f;
				Death ("Impact");
			}
		}
	}

	/// <summary>
	/// Sets the launch force, torque and speed-cap modifiers back to 1.
	/// </summary>
	private void ComeDown()
	{
		LaunchForceMod = 1f;
		TorqueMod = 1f;
		maxVelocityMod = 1f;
	}
	
	public void BounceFromWorm()
	{
		haptics.TriggerMediumImpact();
		Bralarel_AudioManager.PlayVoxClip ("Hurt");
	}
	
	
	/// <summary>
	/// In NormalMode a laser only pops the shield or shows the zap, then spins the hero by 46 to
	/// 85. It never costs health.
	/// </summary>
	public void Laser () {
		if (Core.Instance.CurrentGameState == GameState.NormalMode) {
			haptics.TriggerLightImpact();
			if (shieldActive) {
				shieldVisual.Play("Pop");
				Bralarel_AudioManager.PlaySoundClip("BubblePop");
				shieldActive = false;
			} else {
				TurnOnEffect("Zapped");
			}
			foreach (ParticleSystem effect in swear) {
				effect.Play ();
			}
			Bralarel_AudioManager.PlaySoundClip ("Zap");
			Bralarel_AudioManager.PlayVoxClip ("Hurt");

			float div = UnityEngine.Random.Range (46f, 85f);
			rb.AddTorque (div, ForceMode2D.Impulse);
			if (rb.angularVelocity < 50f) {
				float rand = UnityEngine.Random.Range (8f, 10f);
				rb.AddTorque (rand, ForceMode2D.Impulse);
			}
		}
	}
	/// <summary>
	/// Freezes control for stunDur seconds: input is blocked through the stunned flag, the charge
	/// is cancelled, gravity is set to 9 so the hero falls, and Unstun is scheduled.
	/// </summary>
	private void Stun()
	{
		CancelInvoke("ArrowOn");
		arrowAnim.SetInteger("ArrowState", 0);
		inLaunchState = false;
		haptics.TriggerMediumImpact();
		Bralarel_AudioManager.StopLoopSoundClip(slowLoop);
		CancelInvoke("LongLaunch");
		stunned = true;
		rb.sharedMaterial = BouncyMaterials[1];
		Core.Instance.Stun( stunDur);
		StunUI.SetActive(true);
		TurnOffEffect("LaunchCharge");
		TurnOnEffect("Launch");
		foreach (ParticleSystem effect in swear) {
			effect.Play ();
		}
		
		float amt = UnityEngine.Random.Range(26f, 45f);
		rb.AddTorque(amt, ForceMode2D.Impulse);
		if (rb.angularVelocity < 50f) {
			float rand = UnityEngine.Random.Range(8f, 10f);
			rb.AddTorque(rand, ForceMode2D.Impulse);
		}
		
		string[] stucks = { "pooStuck1", "pooStuck2", "pooStuck3" };
		Bralarel_AudioManager.PlaySoundClip(stucks[UnityEngine.Random.Range(0, stucks.Length)]);
		Bralarel_AudioManager.PlayVoxClip("StuckVox");
		poopStuckObject.SetActive(true);		
		goButton.SetActive (false);
		CharRig.SetInteger ("YumState", 4);
		CharRig.Play ("PoopStun");
		
		cam.HeroZoomEating ();
		rb.gravityScale = 9f;
		Invoke("Unstun", stunDur);
		
		TurnOffEffect("Speed");
		PlayerPrefs.SetInt ("stuck",PlayerPrefs.GetInt("stuck",0)+1);
		
	}
	/// <summary>
	/// Undoes the stun and re-spins the hero through DetermineTorqueAfterEating. Gravity goes back
	/// to 0 only when Arrow is assigned. Clearing eating here leaves the hero in flight.
	/// </summary>
	private void Unstun()
	{
		
		if (Core.Instance.CurrentGameState != GameState.UnicornMode) {
			ModeTimer.TurnOff();
		}
		Invoke ("ArrowOn", 1f);
		trail.Stop();
		
		string[] stucks = { "pooStuck1", "pooStuck2", "pooStuck3" };
		Bralarel_AudioManager.PlaySoundClip(stucks[UnityEngine.Random.Range(0, stucks.Length)]);
		StunUI.SetActive(false);
		rb.sharedMaterial = BouncyMaterials[0];
		DetermineTorqueAfterEating();
		TurnOnEffect ("UnStuck");
		if (goButton != null) {
			goButton.SetActive (true);
		}
		
		if (Arrow != null) {
			
			rb.gravityScale = 0f;
		}
		cam.EatZoomOut ();
		CharRig.SetInteger ("YumState", 0);
		stunned = false;
		eating = false;
		poopStuckObject.SetActive(false);
	}
	private void StartPoopTimer()
	{
		
		poopTimer = PoopTimerValue;
	}
	
	private void StopPoopTimer()
	{
		
		PoopRadial.fillAmount = 0f;
		PoopTimerText.text = string.Empty;
		PoopTimerText.color = Color.green;
	}

	/// <summary>
	/// Runs 0.2 seconds after spicy food is eaten. Time.timeScale 1.3 speeds up the whole game
	/// until SpicyEnd sets it back to 1, and the active worm's parent is hidden for the duration.
	/// </summary>
	private void SpicyModeBegin()
	{
		CancelInvoke("ArrowOn");
		arrowAnim.SetInteger("ArrowState", 0);
		Time.timeScale = 1.3F;
		activeWorm.transform.parent.gameObject.SetActive (false);
		rb.sharedMaterial = BouncyMaterials[2];
		PlayerPrefs.SetInt ("spicy",PlayerPrefs.GetInt("spicy",0)+1);
		galaxyCheck.Dance ();
		maxVelocityMod = 1;
		TurnOffEffect("LaunchCharge");
		buttFire.SetActive(true);
		DropFirePoop();
		CharRig.Play("FlyingOnFire");
		Bralarel_AudioManager.PlaySoundClip ("Spicy");
		Core.Instance.popupText.SetTextAndPlay(LocalizationManager.Instance.keys[26], "fire");
		rb.drag = 0f;
		rb.AddForce(transform.up * (LaunchForce * 5f), ForceMode2D.Impulse);
		TurnOnEffect("SpeedFire");
		TurnOnEffect("FireEars1");
		TurnOnEffect("FireEars2");
		Bralarel_AudioManager.BonusMusicTrack("FireTrack");
		cam.HeroZoomFire();
		FireEffect.SetActive(true);
		eating = false;
		FireUI.SetActive(true);
	}
	
	/// <summary>
	/// Reverses SpicyModeBegin: it restores time scale, the worm, the material, music and visuals,
	/// and hands the hero a fresh post-eat spin.
	/// </summary>
	public void SpicyEnd()
	{
		
		Time.timeScale = 1F;
		Invoke ("ArrowOn", 0.65F);
		activeWorm.transform.parent.gameObject.SetActive (true);
		galaxyCheck.StopDance ();
		buttFire.SetActive (false);
		goButton.SetActive (true);
		rb.sharedMaterial = BouncyMaterials[0];
		CharRig.Play ("Normal");
		monster.Normal ();
		FireUI.SetActive(false);
		TurnOffEffect("SpeedFire");
		ClearEffect("FireEars1");
		ClearEffect("FireEars2");
		FireEffect.SetActive(false);
		Bralarel_AudioManager.NormalMusicTrack ();
		cam.HeroZoomSlowOut();
		DetermineTorqueAfterEating();
		rogues.SetActive (true);
	}
	
	/// <summary>
	/// The switch to UnicornMode happens 0.35 seconds after the sparkle starts, together with the
	/// trail swap and unicorn animation. Until then Launch still treats the game as normal.
	/// </summary>
	void StarModeBegin()
	{
		monster.StarMode (0.35f);
		TurnOnEffect ("SweetSparkle");
		galaxyCheck.Dance ();
		StartCoroutine (FunctionHelper.WaitAndDo (0.35f, () => {
			sweetTrail.SetActive (true);
			trail.Stop ();
			CharRig.Play("Unicorn");
			starModeEffect.SetActive(true);
			starModeEffect.GetComponent<Animator> ().Play ("In");
			Core.Instance.SetState ( GameState.UnicornMode);

		}));
		Bralarel_AudioManager.BonusMusicTrack ("UnicornTrack");

	}
	/// <summary>
	/// Plays the exit animation, then after 0.35 seconds restores the music, trail and animation
	/// and puts the monster into its sleep cooldown.
	/// </summary>
	public void StarEnd()
	{	
		Bralarel_AudioManager.PlaySoundClip ("SmallWin");
		starModeEffect.GetComponent<Animator>().Play("Out");

		StartCoroutine (FunctionHelper.WaitAndDo(0.35f , () => {
			Bralarel_AudioManager.BonusMusicTrack (musicTrack);
			starModeEffect.SetActive(false);
			TurnOffEffect("SweetSparkle");
			monster.SleepCooldown ();
			trail.Play ();
			sweetTrail.SetActive (false);
			galaxyCheck.StopDance ();

			CharRig.Play ("Normal");
		}));
	}

	/// <summary>
	/// Shines the three hearts in sequence, 0.15 seconds apart. When the same heart fills more than
	/// one slot, it is triggered once for each slot.
	/// </summary>
	void HeartShine()
	{
		hearts [0].SetTrigger ("Shine");
		StartCoroutine(FunctionHelper.WaitAndDo(0.15f , () => {
			hearts [1].SetTrigger ("Shine");
		}));
		StartCoroutine(FunctionHelper.WaitAndDo(0.3f , () => {
			hearts [2].SetTrigger ("Shine");
		}));
	}

	/// <summary>
	/// Runs after a 60-second hold, and only once something has been scored. It deactivates every
	/// listed object within 975 units, stops spawning and sets egg, so the next Launch leads to
	/// EatCheck.
	/// </summary>
	private void LongLaunch()
	{
		if (ScoreBoard.Instance.Score >= 1) {
			monster.ForgetIt();
			
			Bralarel_AudioManager.PlaySoundClip("SmallWin");
			egg = true;
			cam.ZoomInEgg();
			RaycastHit2D[] eggHits = (Physics2D.CircleCastAll(transform.position, 975F, new Vector3(0f, 0f, 0f)));
			for (int i = 0; i < eggHits.Length; i++) {
				if (eggHits [i].collider.tag == "coffee" || eggHits [i].collider.tag == "Coin" || eggHits [i].collider.tag == "inertGas" ||  eggHits[i].collider.tag == "mountain" ||eggHits[i].collider.tag == "poop" || eggHits[i].collider.tag == "1second" || eggHits[i].collider.tag == "spoiled" || eggHits[i].collider.tag == "sweet" || eggHits[i].collider.tag == "spicy" || eggHits[i].collider.tag == "crate") {
					eggHits [i].collider.gameObject.SetActive (false);
				}
			}
			
			SpawnControl.Instance.StopFoodSpawning();
			SpawnControl.Instance.ClearAll();
			
			
		}
	}
	
	
	/// <summary>
	/// Runs 0.25 seconds after an egg launch that met no collision. It clears the area again, sets
	/// isAlive false to end normal play and hands over to the "EasterEgg" object.
	/// </summary>
	private void EatCheck()
	{
		TurnOffEffect ("Speed");
		RaycastHit2D[] eggHits = (Physics2D.CircleCastAll(transform.position, 975F, new Vector3(0f, 0f, 0f)));
		for (int i = 0; i < eggHits.Length; i++) {
			if (eggHits [i].collider.tag == "coffee" || eggHits [i].collider.tag == "Coin" || eggHits [i].collider.tag == "inertGas" || eggHits [i].collider.tag == "mountain" || eggHits[i].collider.tag == "poop" || eggHits[i].collider.tag == "1second" || eggHits[i].collider.tag == "spoiled" || eggHits[i].collider.tag == "sweet" || eggHits[i].collider.tag == "spicy" || eggHits[i].collider.tag == "crate") {
				eggHits [i].collider.gameObject.SetActive (false);
			}
		}
		goButton.SetActive(false);
		
		isAlive = false;
		SpawnControl.Instance.StopFoodSpawning();
		SpawnControl.Instance.ClearAll();
		
		GameObject.Find("EasterEgg").SendMessage("Begin");
		Bralarel_AudioManager.BonusMusicTrack("IntroTrack");
	}
	/// <summary>
	/// Toggles one-touch launching, but only after the intro. The go button stays clickable only
	/// while one-touch is off.
	/// </summary>
	public void SetOneTouch()
	{
		if (!inIntro) {
			oneTouchCounter = 1;
			oneTouchLaunch = !oneTouchLaunch;
			goButton.GetComponentInChildren<Button>(true).interactable  = !oneTouchLaunch;
		}
	}
	
	/// <summary>
	/// Sets one-touch launching directly, even during the intro, and updates the go button to
	/// match.
	/// </summary>
	public void SetOneTouch(bool value)
	{
		oneTouchCounter = 1;
		oneTouchLaunch = value;
		goButton.GetComponentInChildren<Button>(true).interactable  = !oneTouchLaunch;
	}
	
	public void PausingThisFrame()
	{
		PauseFrame = true;
	}
}
