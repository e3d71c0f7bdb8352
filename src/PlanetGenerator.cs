/*
 * Drives a pooled food item. Restart clears the previous look and calls Cook. Cook picks a scale
 * from the score and a food type from the current galaxy. It then rolls for a special, spoiled or
 * moving variant. The chosen variant is recorded in the GameObject tag, which ClearSpecials,
 * MakeStar, the collision handlers and the sweeper triggers all read. The safe and safeish flags
 * must be set before Restart to shape that roll, and OnDisable clears them when the item goes back
 * to the pool.
 */
using System.Collections.Generic;
using UnityEngine;


public class PlanetGenerator : MonoBehaviour
{
    /// <summary>
    /// Cast to int, this value indexes foodSprites, so that array must follow the enum order.
    /// </summary>
    public FoodTypes foodType;
    FoodTypes preStarFoodType;
    public FoodTypes FoodType
    {
        get { return foodType; }
    }

    Rigidbody2D rigidB;

    //holds the 3d models for each food type. 
    //Ordering must match the Food Type enum
    public GameObject[] FoodModels;

    //So far: 
    // 0: Pepper
    // 1: Cookie
    // 2: Health Tile
    // 3: Coin
    public GameObject[] SpecialModels;

    //New Food Stuff:
    public SpriteRenderer foodSprite;
    public Sprite[] foodSprites;

    public Animator spriteAnim;

    public Sprite spicySprite;

    public GameObject spoiled;
    public GameObject starModel;

    public MeshRenderer JunkMesh;

    public ParticleSystem Impact;

    



    /// <summary>
    /// safe skips the whole special, spoiled and comet roll in Cook. safeish only raises the floor
    /// of the spoiled roll. Both stay set until OnDisable.
    /// </summary>
    bool safe;
    bool safeish;

    //comet stuff
    public int cometChance = 25;
    bool comet;

    //battery movement
    public int movingBatteryChance = 35;

    //discarder stuff
    public int NormalFoodChance = 90;

    public GameObject zapTarget;

    bool zapping;

    public ParticleSystem expEffect;

    static List<GameObject> listOfActiveItems;

    public static List<GameObject> ListOfActiveItems
    {
        get
        {
            return listOfActiveItems;
        }
    }

    public GalaxyChooser galaxyCheck;

    public bool StarterFood;

    //hack 2 - particle system for removing stars
    public GameObject starRemove;

    void Awake()
    {
        rigidB = GetComponent<Rigidbody2D>();
    }
    void Start()
    {
        // Starter food is not spawned by the pool, so it calls Restart itself after 0.2 s. Pooled
        // items wait for the pool to call Restart.
        if (StarterFood == false)
        {
            
        }
        else
        {
            StartCoroutine(FunctionHelper.WaitAndDo(0.2f, () =>
            {
                Restart();
            }));
        }
        
    }
    void FixedUpdate()
    {
        //we shouldn't come within 10 units of our planet radius (33).
        //we clamp speed just to be safe.
        if (Mathf.Abs(rigidB.velocity.x) > 40f || Mathf.Abs(rigidB.velocity.y) > 40f)
        {
            Vector3 vel = rigidB.velocity.normalized;
            vel *= 40f;
            rigidB.velocity = vel;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Restart() // called by item pool when activated
    {
        // galaxyCheck must be found before Cook, because Cook reads its foods array. Hiding every
        // special, star and spoiled model first stops visuals from the last use carrying over.
        galaxyCheck = GameObject.Find("Enviroment").GetComponent<GalaxyChooser>();
        foodSprite.enabled = true;
        foreach (GameObject g in SpecialModels)
        {
            g.SetActive(false);
        }
        starModel.SetActive(false);
        spoiled.SetActive(false);
        
        Cook();
    }

    public void SetSafe()
    {
        safe = true;
    }

    public void SetSafeish()
    {
        safeish = true;
    }

    void Cook()
    {
        //reset our visibility and mech food settings.
        rigidB.drag = 0.3f;

        // The score bands join without gaps, so exactly one scale applies. Below 25 it is 1.35,
        // then 1 up to 200, 0.95 up to 450, 0.9 up to 650, and 0.85 from there on. A score of 300
        // gives 0.95.
        if (ScoreBoard.Instance.Score < 25f)
        {
            this.transform.localScale = new Vector3(1.35f, 1.35f, 1.35f);
        }

        if (ScoreBoard.Instance.Score >= 25f && ScoreBoard.Instance.Score < 200)
        {
            this.transform.localScale = Vector3.one;
        }

        if (ScoreBoard.Instance.Score >= 200 && ScoreBoard.Instance.Score < 450)
        {
            this.transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
        }

        if (ScoreBoard.Instance.Score >= 450 && ScoreBoard.Instance.Score < 650)
        {
            this.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        }

        if (ScoreBoard.Instance.Score >= 650)
        {
            this.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
        }

        //on galaxy biome chance foods

        this.foodType = (FoodTypes)galaxyCheck.foods[UnityEngine.Random.Range(0, galaxyCheck.foods.Length)];

        // The type comes from galaxyCheck.foods, so only foods listed for the current galaxy can
        // appear.
        int active = (int)this.foodType;

        //reset our our food's sprite and special-cases.


        foodSprite.sprite = foodSprites[active];
        // "1second" is the plain-food tag. The branches below overwrite it for specials, spoiled
        // items and stars.
        gameObject.tag = "1second";



        if (!safe)
        {
            // The roll is 0 to 99. With NormalFoodChance at 90, only 91 to 99 passes, so 9 in 100
            // items take the special-or-spoiled path once the score is over 20.
            int random = UnityEngine.Random.Range(0, 100);

            //special food and discarded
            if (random > NormalFoodChance && ScoreBoard.Instance.Score > 20)
            {
                


                //discarded time
                int spoiledOrNot;

                // With safeish the roll is 78 to 99, so values above 80 give a special in 19 of 22
                // cases. Otherwise 19 in 100 are special and 81 in 100 are spoiled.
                if(safeish)
                {
                    spoiledOrNot = UnityEngine.Random.Range(78, 100);
                }
                else
                {
                    spoiledOrNot = UnityEngine.Random.Range(0, 100);
                }

                if (spoiledOrNot > 80) //not discarded
                {
                    //special food being served
                    int specialFood = UnityEngine.Random.Range(0, SpecialModels.Length);
                    // The tag is set to the chosen model's name, so the models must be named
                    // "sweet", "spicy", "HealthUp" and "Coin" for the checks below and elsewhere
                    // to match.
                    this.gameObject.tag = SpecialModels[specialFood].name;

                    SpecialModels[specialFood].SetActive(true);

                    if(this.gameObject.tag == "sweet")
                    {
                        foodSprite.enabled = false;
                        // A sweet item always gets the largest scale, whatever the score band set
                        // above.
                        this.transform.localScale = new Vector3(1.35f, 1.35f, 1.35f);
                    }
                     

                    if (this.gameObject.tag == "spicy")
                        foodSprite.enabled = false;

                    if (this.gameObject.tag == "HealthUp")
                    {
                        foodSprite.enabled = false;
                        // Turning off an unneeded heart triggers OnDisable, which hands a pooled
                        // item straight back to the pool.
                        if(this.gameObject.tag == "HealthUp" && Core.Instance.Hurt == false)
                        {
                            this.gameObject.SetActive(false);

                            Debug.Log("HeartNotNeeded");
                        }

                       
                    }

                    if (this.gameObject.tag == "Coin")
                        foodSprite.enabled = false;


               


                }
                else //discarded
                {
                    // A spoiled item becomes Junk. It gets a bigger scale, drag 0.6 instead of
                    // 0.3, and shows the spoiled model instead of the sprite.
                    spoiled.SetActive(true);
                    this.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    rigidB.drag = 0.6f;
                    foodSprite.enabled = false;

                    this.gameObject.tag = "spoiled";
                    foodType = FoodTypes.Junk;

                    //moving discarder test
                    int moveChance = UnityEngine.Random.Range(0, 100);

                    //if food spawns on the move

                    if(moveChance < movingBatteryChance)
                    {
                            // When moveChance (0 to 99) is below movingBatteryChance (35 by
                            // default, so 35%), the item is turned to a random z angle and
                            // launched along its up axis with impulse 35.
                            this.transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, UnityEngine.Random.Range(0, 360));
                            rigidB.AddForce(this.transform.up * 35f, ForceMode2D.Impulse);
                    }
                    


                }
            }
            else //regular food or comet
            {
                //random chance to spawn on move or come towards the player
                int cometOrNot = UnityEngine.Random.Range(0, 100);

                // Comets need a score of at least 120 and a roll below cometChance (25 by default,
                // so 25%). They are launched the same way as moving spoiled items.
                if(cometOrNot < cometChance && ScoreBoard.Instance.Score >= 120)
                {

                        this.transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, UnityEngine.Random.Range(0, 360));
                        rigidB.AddForce(this.transform.up * 35f, ForceMode2D.Impulse);
                }

                
            }


        }


        //make star if blue star player is on
        if(Core.Instance.CurrentGameState == GameState.UnicornMode)
        {
            // This check sits outside the !safe block, so in UnicornMode even safe items become
            // stars.
            MakeStar();
        }



    }

    public void SmallThrust()
    {
        // DragReset sets drag to 0.3 after 0.15 s, which is the normal-food value from Cook,
        // whatever the drag was before.
        Invoke("DragReset", 0.15f);
        this.transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, UnityEngine.Random.Range(0, 360));
        rigidB.AddForce(this.transform.up * UnityEngine.Random.Range(0f, 35f), ForceMode2D.Impulse);
        

    }

    void DragReset()
    {
        rigidB.drag = 0.3f;
    }

    /// <summary>
    /// The indices follow the SpecialModels order: 0 is spicy, 1 sweet, 2 HealthUp and 3 Coin.
    /// Spoiled items keep their tag. Every other tag, star included, goes back to "1second" with
    /// the sprite shown again.
    /// </summary>
    public void ClearSpecials()
    {
        if (gameObject.tag == "sweet")
            SpecialModels[1].SetActive(false);

        if (gameObject.tag == "HealthUp")
        {
            SpecialModels[2].SetActive(false);
        }
        else if (gameObject.tag == "spicy")
            SpecialModels[0].SetActive(false);

        if (gameObject.tag == "Coin")
            SpecialModels[3].SetActive(false);

        if (gameObject.tag != "spoiled")
        {

            gameObject.tag = "1second";
            foodSprite.enabled = true;

        }

    }

    /// <summary>
    /// Maps 0 to 3 onto the four star types. Any other value leaves foodType as it was.
    /// </summary>
    public void StarType(int s)
    {
        if (s == 0)
            foodType = FoodTypes.StarBlue;

        if (s == 1)
            foodType = FoodTypes.StarPink;

        if (s == 2)
            foodType = FoodTypes.StarOrange;

        if (s == 3)
            foodType = FoodTypes.StarGreen;


    }

    public void MakeStar()
    {


        transform.localScale = new Vector3(1f, 1f, 1f);
        // This scale replaces the one set on the line above, so stars always end at 1.35.
        this.transform.localScale = new Vector3(1.35f, 1.35f, 1.35f);

        // If foodType is already one of the four star types, MakeStar stops after setting the
        // scale. The star model and "star" tag are only applied in the other case.
        if (foodType == FoodTypes.StarBlue || foodType == FoodTypes.StarGreen || foodType == FoodTypes.StarPink ||
            foodType == FoodTypes.StarOrange)
        {
            return;
        }



        preStarFoodType = foodType;



         

        // Junk shows the spoiled model and other foods show the sprite, so only the one actually
        // visible is hidden before the star model appears.
        if(foodType == FoodTypes.Junk)
        {
            spoiled.SetActive(false);
        }
        else
        {
            foodSprite.enabled = false;
        }
        starModel.SetActive(true);

        if (gameObject.tag == "sweet")
            SpecialModels[1].SetActive(false);
        else if (gameObject.tag == "spicy")
            SpecialModels[0].SetActive(false);

        if (gameObject.tag == "HealthUp")
        {
            SpecialModels[2].SetActive(false);

        }

        if (gameObject.tag == "Coin")
            SpecialModels[3].SetActive(false);




        gameObject.tag = "star";

        
    }

    public void UnStar()
    {
        // Only spawns the starRemove effect at this position. The tag, the models and foodType are
        // left unchanged.
        Instantiate(starRemove, transform.position, Quaternion.identity);
    }

    void Zap(GameObject z)
    {

    }



    void Explosion()
    {

        expEffect.Play();

        // Casts a circle of radius 33 from the item's position with a zero direction vector.
        RaycastHit2D[] hits = Physics2D.CircleCastAll(transform.position, 33f, new Vector3(0f, 0f, 0f));
       
        foreach (RaycastHit2D hit in hits)
        {
           
            if (hit.collider.tag == "coffee" || hit.collider.tag == "1second" || hit.collider.tag == "sweet" ||
                hit.collider.tag == "spicy" || hit.collider.tag == "rocket")
            {
                // dir is not normalised, so the push grows with distance. A food item 10 units
                // away gets an impulse of about 85, and a spoiled one about 285.
                Vector2 dir = hit.transform.position - transform.position;
                hit.collider.gameObject.GetComponent<Rigidbody2D>().AddForce(dir * 8.5f, ForceMode2D.Impulse);
            }

            if (hit.collider.tag == "spoiled")
            {
                Vector2 dir = hit.transform.position - transform.position;

                hit.collider.gameObject.GetComponent<Rigidbody2D>().AddForce(dir * 28.5f, ForceMode2D.Impulse);


            }

        }



    }

    void LightningOff()
    {

    }

    public void SetSafeAndRestart()
    {
        // Renderer.isVisible is true while any camera renders the junk mesh, so an item is only
        // recycled when no camera sees it. Setting safe first means the new Cook cannot make it
        // spoiled or special again.
        if (JunkMesh.isVisible == false)
        {
            safe = true;
            Restart();
        }
    }

    void OnDisable()
    {

        // Pooled items clear their flags before returning to the pool, so the next Restart starts
        // from normal odds. Starter food is destroyed instead.
        if (StarterFood == false)
        {
            comet = false;
            safeish = false;
            safe = false;
            LightningOff();
            Basic_OBJ_Pool.Instance.returnObject(PoolObjectTypes.Food, gameObject);
        }
        else
        {
            Destroy(gameObject);

        }


    }

    void OnCollisionEnter2D(Collision2D col)
    {


        //discarder tests

        if (gameObject.tag == "spoiled")
        {
            Zap(col.gameObject);

            // Only a spoiled item hit by a rocket explodes.
            if (col.gameObject.tag == "rocket")
            {
                Explosion();
            }
        }

        if(col.contacts.Length > 0)
        {
            Impact.gameObject.transform.position = col.contacts[0].point;
            Impact.Play();
        }

        // The React trigger fires only for enum values below FoodModels.Length.
        if (foodType < (FoodTypes)FoodModels.Length)
        {
            spriteAnim.SetTrigger("React");
        }
    

        // A hit with the hero ends here, before the spin and push below.
        if (col.gameObject.name == "Hero")
            return;

        rigidB.AddTorque(UnityEngine.Random.Range(8.5f, 28.5f), ForceMode2D.Impulse);

        if (col.gameObject.tag == "mountain" || col.gameObject.tag == "1second" || col.gameObject.tag == "spoiled" ||
            col.gameObject.tag == "spicy" || col.gameObject.tag == "sweet")
        {
            Vector2 dir = (transform.position - col.transform.position);
            // An unnormalised offset times 4.5 pushes this item away from mountains and other
            // food. Centres 2 units apart give an impulse of 9.
            rigidB.AddForce(dir * 4.5f, ForceMode2D.Impulse);
        }


    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "sweeper" && gameObject.tag == "spoiled")
        {
            
            // OnTriggerStay2D repeats the same check on every physics step while the overlap
            // lasts. A spoiled item that was on screen when it touched the sweeper is recycled as
            // soon as it leaves view.
            SetSafeAndRestart();
       

        }

        
    }  

    void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "sweeper" && gameObject.tag == "spoiled")
        {
            SetSafeAndRestart();
          
        }
    }
}
