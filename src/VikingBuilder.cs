/*
 * Randomizes the look of one viking character built from sprite and mesh parts. Start scales it
 * slightly and calls Swap. Swap draws colours from the palette arrays and tints every renderer in
 * each material group. Then, for each choice group, it hides all options and enables one random
 * pick. BloodSpray and AnimType add chance-based blood bursts and animation triggers, and HelColor
 * overrides the tints with grey.
 */
using UnityEngine;

public class VikingBuilder : MonoBehaviour {

    /// <summary>
    /// Receives the Attack or Idle trigger chosen by AnimType.
    /// </summary>
    public Animator anim;

    public bool delay;

    //weaponry materials
    public MeshRenderer[] mainwoods;
    public MeshRenderer[] altwoods;
    public MeshRenderer[] mainpaints;
    public MeshRenderer[] altpaints;
    public MeshRenderer[] shieldBG;
    public MeshRenderer[] shieldDesign;
    /// <summary>
    /// Palettes sampled by Swap; every palette and choice array must be non-empty, since indexing
    /// an empty one throws.
    /// </summary>
    public Color[] woodColours;
    public Color[] paintColours;

    //clothing/body materials
    public SpriteRenderer[] skinsAll;
    public Color[] skinColours;
    public SpriteRenderer[] hairsAll;
    public Color[] hairColours;
    public SpriteRenderer[] mainFabric;
    public SpriteRenderer[] secFabric;
    public Color[] fabricColours;
    public SpriteRenderer[] metals;
    public Color[] metalColours;
    public SpriteRenderer[] leathers;
    public Color[] leatherColours;


    //choice materials
    public SpriteRenderer[] bodies;
    /// <summary>
    /// Each chosen_ field holds the pick Swap made for its group, which is the only renderer left
    /// enabled in that group.
    /// </summary>
    SpriteRenderer chosen_body;
    public SpriteRenderer[] heads;
    SpriteRenderer chosen_head;
    public SpriteRenderer[] beards;
    SpriteRenderer chosen_beard;
    public SpriteRenderer[] hands;
    SpriteRenderer chosen_hands;
    public SpriteRenderer[] belts;
    SpriteRenderer chosen_belt;
    public SpriteRenderer[] weapons;
    SpriteRenderer chosen_weapon;
    public SpriteRenderer[] headCoverOptions;
    SpriteRenderer chosen_headCover;

    public ParticleSystem blood;


    // Use this for initialization
    void Start () {
        // A single factor from 0.95 to 1.2 is applied to x and y only, so z stays as it was; for
        // example, 1.1 turns a 1 by 1 scale into 1.1 by 1.1.
        float r = Random.Range(0.95f, 1.2f);
        transform.localScale = new Vector3(r*transform.localScale.x, r * transform.localScale.y, transform.localScale.z);
        // Blood is stopped here so it only plays through BloodSpray.
        blood.Stop();
        Swap();
	}
	
    void StartAnim()
    {
    }

    public void BloodSpray()
    {
        // Rolls of 5 to 9 out of 0 to 9 spray, a 50% chance per call.
        int r = Random.Range(0, 10);
        if(r > 4)
        {
            blood.Play();
            // BloodOff is looked up by name after 0.2 s, so each spray lasts that long, and
            // renaming BloodOff silently breaks the stop.
            Invoke("BloodOff", 0.2f);
        }
        
    }

    void BloodOff()
    {
        blood.Stop();
    }

    public void AnimType()
    {
        // A roll of 2 to 9 sets Attack, about 80% of calls; 0 or 1 sets Idle.
        int r = Random.Range(0, 10);
        if (r > 1)
            anim.SetTrigger("Attack");
        else
            anim.SetTrigger("Idle");
    }

    public void Swap()
    {
        foreach(SpriteRenderer g in heads)
        {
            g.enabled = true;
        }
        foreach (SpriteRenderer g in hands)
        {
            g.enabled = true;
        }
        foreach (SpriteRenderer g in bodies)
        {
            g.enabled = true;
        }
        foreach (SpriteRenderer g in headCoverOptions)
        {
            g.enabled = true;
        }
        foreach (SpriteRenderer g in belts)
        {
            g.enabled = true;
        }
        foreach (SpriteRenderer g in weapons)
        {
            g.enabled = true;
        }
        foreach (SpriteRenderer g in beards)
        {
            g.enabled = true;
        }
        foreach (MeshRenderer g in shieldDesign)
        {
            g.enabled = true;
        }
        foreach (MeshRenderer g in shieldBG)
        {
            g.enabled = true;
        }

        // Main and alt wood are drawn independently and may come out the same colour; the integer
        // Range excludes its upper bound, so every index is valid.
        Color mainWood = woodColours[Random.Range(0, woodColours.Length)];
        Color altWood = woodColours[Random.Range(0, woodColours.Length)];
        foreach (MeshRenderer g in mainwoods)
        {
            g.material.SetColor("_Color", mainWood);
        }
        foreach (MeshRenderer g in altwoods)
        {
            g.material.SetColor("_Color", altWood);
        }

        Color mainPaint = paintColours[Random.Range(0, paintColours.Length)];
        Color altPaint = paintColours[Random.Range(0, paintColours.Length)];
        foreach (MeshRenderer g in mainpaints)
        {
            g.material.SetColor("_Color", mainPaint);
        }
        foreach (MeshRenderer g in altpaints)
        {
            g.material.SetColor("_Color", altPaint);
        }

        // Every choice group follows the same pattern: disable all options, then enable exactly
        // one random option, so re-running Swap never leaves two options showing.
        foreach (MeshRenderer g in shieldBG)
        {
            g.enabled = false;
        }
        shieldBG[Random.Range(0, shieldBG.Length)].enabled = true;

        foreach (MeshRenderer g in shieldDesign)
        {
            g.enabled = false;
        }
        MeshRenderer design = shieldDesign[Random.Range(0, shieldDesign.Length)];
        design.enabled = true;
        // The design keeps this object's x and y Euler angles and gets a random whole-number z
        // spin from -360 to 359 degrees.
        design.transform.localRotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, Random.Range(-360, 360));

        // One skin colour is shared by every skin sprite so the body parts match; hair, leather
        // and metal work the same way.
        Color skinColour = skinColours[Random.Range(0, skinColours.Length)];
        foreach (SpriteRenderer g in skinsAll)
        {
            g.color = skinColour;
        }
        Color hairColour = hairColours[Random.Range(0, hairColours.Length)];
        foreach (SpriteRenderer g in hairsAll)
        {
            g.color = hairColour;
        }

        // The main and secondary cloth colours are drawn independently from the same palette.
        Color mainFabricColour = fabricColours[Random.Range(0, fabricColours.Length)];
        Color secFabricColour = fabricColours[Random.Range(0, fabricColours.Length)];
        foreach (SpriteRenderer g in mainFabric)
        {
            g.color = mainFabricColour;
        }
        foreach (SpriteRenderer g in secFabric)
        {
            g.color = secFabricColour;
        }
        Color leatherColour = leatherColours[Random.Range(0, leatherColours.Length)];
        foreach (SpriteRenderer g in leathers)
        {
            g.color = leatherColour;
        }
        Color metalColour = metalColours[Random.Range(0, metalColours.Length)];
        foreach (SpriteRenderer g in metals)
        {
            g.color = metalColour;
        }

        foreach (SpriteRenderer g in heads)
        {
            g.enabled = false;
        }
        chosen_head = heads[Random.Range(0, heads.Length)];
        chosen_head.enabled = true;


        foreach (SpriteRenderer g in hands)
        {
            g.enabled = false;
        }
        chosen_hands = hands[Random.Range(0, hands.Length)];
        chosen_hands.enabled = true;

        foreach (SpriteRenderer g in bodies)
        {
            g.enabled = false;
        }
        chosen_body = bodies[Random.Range(0, bodies.Length)];
        chosen_body.enabled = true;

        foreach (SpriteRenderer g in headCoverOptions)
        {
            g.enabled = false;
        }
        chosen_headCover = headCoverOptions[Random.Range(0, headCoverOptions.Length)];
        chosen_headCover.enabled = true;

        foreach (SpriteRenderer g in belts)
        {
            g.enabled = false;
        }
        chosen_belt = belts[Random.Range(0, belts.Length)];
        chosen_belt.enabled = true;

        foreach (SpriteRenderer g in weapons)
        {
            g.enabled = false;
        }
        chosen_weapon = weapons[Random.Range(0, weapons.Length)];
        chosen_weapon.enabled = true;

        foreach (SpriteRenderer g in beards)
        {
            g.enabled = false;
        }
        chosen_beard = beards[Random.Range(0, beards.Length)];
        chosen_beard.enabled = true;
    }

    // Update is called once per frame
    void Update () {
		
	}


    /// <summary>
    /// Greys out the wood meshes and every sprite tint group; the sprite loops skip null entries,
    /// while the paint and shield meshes keep their colours.
    /// </summary>
    public void HelColor()
    {
        foreach (MeshRenderer g in mainwoods)
        {
            g.material.SetColor("_Color", Color.gray);
        }
        foreach (MeshRenderer g in altwoods)
        {
            g.material.SetColor("_Color", Color.gray);
        }

        foreach (SpriteRenderer g in skinsAll)
        {
            if (g != null)
                g.color = Color.gray;
        }
        foreach (SpriteRenderer g in hairsAll)
        {
            if (g != null)
                g.color = Color.gray;
        }

        foreach (SpriteRenderer g in mainFabric)
        {
            if (g != null)
                g.color = Color.gray;
        }
        foreach (SpriteRenderer g in secFabric)
        {
            if (g != null)
                g.color = Color.gray;
        }
        foreach (SpriteRenderer g in leathers)
        {
            if (g != null)
                g.color = Color.gray;
        }
        foreach (SpriteRenderer g in metals)
        {
            if (g != null)
                g.color = Color.gray;
        }
    }
}
