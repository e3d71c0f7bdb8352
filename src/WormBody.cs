/*
 * Makes one worm segment trail its leader, turning to face it and easing its position toward it
 * each frame. A rocket hit bounces the hero, pushes the rocket away and starts a bounce animation
 * that ripples along the chain. flanks[0] passes ReactForward one way and flanks[1] passes
 * ReactBack the other, each segment waiting 0.2s before playing and passing it on. Mountains and
 * crates it touches get a Destroyed message.
 */
using UnityEngine;

public class WormBody : MonoBehaviour
{
  Vector3 smooth;
  public GameObject leader;
  float rad;
  Animator anim;
  public GameObject[] flanks;
  public GameObject leg;

  private SpriteRenderer origSprite;
  public SpriteRenderer mainSprite;
  public SpriteRenderer[] antennas;

  public int spriteID;
  
  Hero hero;
  SkinChanger skinChanger;

	// Use this for initialization
	void Start () {
    hero = GameObject.Find("Hero").GetComponent<Hero>();
    rad = gameObject.GetComponent<CircleCollider2D>().radius;
    anim = gameObject.GetComponent<Animator>();
    skinChanger = GameObject.Find("SkinChanger").GetComponent<SkinChanger>();
  }

  public void SkinUpdate()
  {
    // Looked up again here because SkinUpdate can arrive before Start, as when Wormholder enables
    // its children.
    skinChanger = GameObject.Find("SkinChanger").GetComponent<SkinChanger>();

    // spriteID 1 or 2 picks a random body sprite from wormA or wormB and sets the antennas; any
    // other value shows the butt sprite.
    if (spriteID == 1)
    {
      mainSprite.sprite = skinChanger.skinEntries[skinChanger.skinID].wormA[Random.Range(0,skinChanger.skinEntries[skinChanger.skinID].wormA.Length)];
      foreach (var antenna in antennas)
      {
        antenna.sprite = skinChanger.skinEntries[skinChanger.skinID].wormAntenna;
      }
    }
    else if (spriteID == 2)
    {
      mainSprite.sprite = skinChanger.skinEntries[skinChanger.skinID].wormB[Random.Range(0,skinChanger.skinEntries[skinChanger.skinID].wormB.Length)];
      foreach(var antenna in antennas)
      {
        antenna.sprite = skinChanger.skinEntries[skinChanger.skinID].wormAntenna;
      }
    }
    else
    {
      mainSprite.sprite = skinChanger.skinEntries[skinChanger.skinID].wormButt;
    }
  }

  void Update ()
  {
    if (leg != null)
    {
      // When a leg is set, flanks must hold at least two entries.
      leg.transform.rotation = flanks[1].transform.rotation;
    }

    Vector3 difference = leader.transform.position - transform.position;
    float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
    Quaternion quart = Quaternion.Euler(0f, 0f, rotationZ);
    // Turn rate scales with frame time: at 60 fps each frame closes about 10% of the remaining
    // angle.
    transform.rotation = Quaternion.Lerp(transform.rotation,quart, Time.deltaTime*5.85f);

    // Follows with a 0.15s smoothing time and a top speed of 105; smooth carries the velocity from
    // one frame to the next.
    transform.position = Vector3.SmoothDamp(transform.position, leader.transform.position, ref smooth, 0.15f, 105f, Time.deltaTime);
  }

  void OnCollisionEnter2D(Collision2D col)
  {
    if (col.gameObject.tag == "rocket")
    {
      Vector2 DirZ = transform.position - col.transform.position;
      hero.BounceFromWorm();
      // DirZ points from the rocket to the segment, so the negative factor pushes the rocket away.
      col.gameObject.GetComponent<Rigidbody2D>().AddForce(DirZ * -15.5f, ForceMode2D.Impulse);
      Bralarel_AudioManager.PlaySoundClip("WormBounce");
      anim.Play("bounce");

      if (flanks[0] != null)
      {
        flanks[0].SendMessage("ReactForward");
      }

      if ((flanks.Length > 1) && (flanks[1] != null))
      {
        flanks[1].SendMessage("ReactBack");
      }
    }

    if (col.gameObject.tag == "mountain" || col.gameObject.tag == "crate")
    {
      col.gameObject.SendMessage("Destroyed", SendMessageOptions.DontRequireReceiver);
      Bralarel_AudioManager.PlaySoundClip("Crash");
    }
  }

  public void ReactForward()
  {
    StartCoroutine(FunctionHelper.WaitAndDo(0.2f, ()=>
      { 
        anim.Play("bounce");
        if (flanks[0] != null)
        {
          flanks[0].SendMessage("ReactForward");
        }
    }));
  }

  public void ReactBack()
  {
    StartCoroutine(FunctionHelper.WaitAndDo(0.2f, () =>
    { 
      anim.Play("bounce");
      if ((flanks.Length > 1) && (flanks[1] != null))
      {
        flanks[1].SendMessage("ReactBack");
      }
    }));
  }
}
