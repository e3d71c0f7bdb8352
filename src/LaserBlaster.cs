/*
 * Fires a fixed set of Laser shots from the eyes in turn. Start hides the eyes and gives each
 * laser the shared speed and monster mesh. BeginBlast shows the eyes and starts a repeating Blast,
 * and EndBlast stops it and hides them. While the monster mesh is visible, each Blast plays
 * "Charge" on the current eye. Half a second later it snaps the current laser to that eye, fires
 * it and advances both indices.
 */
using UnityEngine;

public class LaserBlaster : MonoBehaviour
{
    public SpriteRenderer[] laser;
    public float speed = 1;
    public float rate = 2;
    public Laser[] lasers;
    public GameObject[] eyes;
    public int currenteye;
    public int currentLaser;
    public SkinnedMeshRenderer monster;
    public ParticleSystem charge;
    bool blasting;
	// Use this for initialization
	void Start()
	{
        foreach(GameObject eye in eyes)
        {
            eye.SetActive(false);
        }
        foreach(Laser shot in lasers)
        {
            shot.speed = speed;
            shot.monster = monster;
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    public void BeginBlast()
    {
        foreach (GameObject eye in eyes)
        {
            eye.SetActive(true);
        }
		// rate is re-rolled on every call, but it takes effect only when the repeat is newly
		// started; while blasting, the running repeat keeps its old interval.
		rate = Random.Range(0.5f, 1.5f);
        if (!blasting)
        {
            blasting = true;
            InvokeRepeating("Blast", rate, rate);
        }
    }
    public void EndBlast()
    {
        charge.Stop();
        blasting = false;
        CancelInvoke("Blast");
        foreach (GameObject eye in eyes)
        {
            eye.SetActive(false);
        }
    }
    void Blast()
    {
        if (monster.isVisible)
        {
            eyes[currenteye].GetComponent<Animator>().Play("Charge");
            // The delayed action reads currentLaser and currenteye when it runs, not when it is
            // scheduled.
            StartCoroutine(FunctionHelper.WaitAndDo(0.5f, () =>
            {
                // Deactivating first runs Laser.OnDisable, which clears the collider, the fired
                // flag and the trail before the shot is repositioned.
                lasers[currentLaser].gameObject.SetActive(false);
                lasers[currentLaser].gameObject.transform.parent = eyes[currenteye].transform;
                lasers[currentLaser].gameObject.transform.localPosition = Vector3.zero;
                lasers[currentLaser].gameObject.transform.rotation = eyes[currenteye].transform.rotation;
                // Parenting to the eye and zeroing localPosition copies the eye's world position.
                // Unparenting then lets the shot fly in world space.
                lasers[currentLaser].gameObject.transform.parent = null;
                lasers[currentLaser].gameObject.SetActive(true);
                lasers[currentLaser].Fired();
                // Laser and eye indices advance together but wrap separately: with 3 lasers and 4
                // eyes, laser 0 fires first from eye 0, then from eye 3.
                currentLaser++;
                if (currentLaser >= lasers.Length)
                {
                    currentLaser = 0;
                }
                currenteye++;
                if (currenteye >= eyes.Length)
                {
                    currenteye = 0;
                }
            }));
        }
    }
}
