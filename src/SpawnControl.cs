/*
 * Drives spawning for a level. A self-rescheduling Invoke chain drops bonus items at BonusSpawn
 * points, and a per-frame coroutine places food planets at spawn points with a chance set by dens,
 * which is re-rolled every 10 seconds. All objects come from Basic_OBJ_Pool. Spawn points are
 * gathered by tag at start and on every scene load, which also clears foodSpawning and cancels the
 * invokes; InitAstInvokes and InitSpawnInvokes start things again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpawnControl : MonoBehaviour
{
  public Basic_OBJ_Pool Pool;

  public GameObject[] spawns;
  public GameObject[] bonusSpawns;
  
  public static SpawnControl Instance;

  public bool foodSpawning;

  public int dens = 40;
  public int densMin = 20;
  public int densMax = 50;

  public float minBonus = 10;
  public float maxBonus = 12;

    // Use this for initialization
    void Start()
    {
        // Unlike the pool, each new instance simply replaces the static reference.
        Instance = this;

        SceneManager.sceneLoaded += OnSceneLoaded;
        spawns = GameObject.FindGameObjectsWithTag("spawn");
        bonusSpawns = GameObject.FindGameObjectsWithTag("BonusSpawn");
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
      spawns = GameObject.FindGameObjectsWithTag("spawn");
      bonusSpawns = GameObject.FindGameObjectsWithTag("BonusSpawn");

      foodSpawning = false;
    
      CancelInvoke("SpawnAsteroid");
      CancelInvoke("DensityRateChange");
  }

  public void InitAstInvokes()
    {
      // Only the first call is delayed here; SpawnAsteroid schedules each later call itself.
      Invoke("SpawnAsteroid", 10.0f);
    }

    public void InitSpawnInvokes()
    {
      // Cancelling first keeps repeated calls from stacking density invokes.
      CancelInvoke("SpawnAsteroid");
      CancelInvoke("DensityRateChange");

      InvokeRepeating("DensityRateChange", 5.0f, 10.0f);

      StartCoroutine(SpawnOverTime());
    }

  public void DensityRateChange()
  {
    // Integer Random.Range excludes the max, so with the defaults dens falls in 20..49.
    dens = Random.Range(densMin, densMax);
  }

  public void StopSideAsteroids()
  {
    CancelInvoke("SpawnSideAsteroid");
  }

  public void StartSideAsteroids()
  {
    InvokeRepeating("SpawnSideAsteroid",1.5f,8f);
  }

  public void SpawnAsteroid()
  {
    // roll is in -24..99: -24..0 tries a shield (only when Score is above 350), 1..49 an asteroid,
    // 50..79 a crate and 80..99 ice. For example, a roll of 65 places a crate at a random
    // BonusSpawn. Nothing spawns while the hero is eating, but the chain still reschedules.
    int roll = Random.Range(-24, 100);

    if ((roll <= -25) && (roll >= -50))
    {
      if (!Core.Instance.Player.GetComponent<Hero>().Eating && (ScoreBoard.Instance.Score > 50))
      {
        var m = Pool.getObject(PoolObjectTypes.Bomb);
        m.transform.position = bonusSpawns[Random.Range(0, bonusSpawns.Length)].transform.position;
        m.SendMessage("Reset");
      }
    }
    else if ((roll <= 0) && (roll > -25))
    {
      if (!Core.Instance.Player.GetComponent<Hero>().Eating && (ScoreBoard.Instance.Score > 350))
      {
        
        var s = Pool.getObject(PoolObjectTypes.Shield);
        s.transform.position = bonusSpawns[Random.Range(0, bonusSpawns.Length)].transform.position;
        s.SendMessage("Reset");
      }
    }
    else if ((roll < 50) && (roll > 0))
    {
      if(!Core.Instance.Player.GetComponent<Hero>().Eating)
      {
        var a = Pool.getObject(PoolObjectTypes.Asteroids);
        a.transform.position = bonusSpawns[Random.Range(0, bonusSpawns.Length)].transform.position;
        a.SendMessage("Reset");
      }
    }
    else if ((roll >= 50) && (roll < 80))
    {
      if (!Core.Instance.Player.GetComponent<Hero>().Eating)
      {
        var c = Pool.getObject(PoolObjectTypes.Crates);
        c.transform.position = bonusSpawns[Random.Range(0, bonusSpawns.Length)].transform.position;
        // Crates and ice accept having no Reset receiver; the shield and asteroid branches use the
        // default, which requires one.
        c.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
      }
    }
    else
    {
      if (!Core.Instance.Player.GetComponent<Hero>().Eating)
      {
        var i = Pool.getObject(PoolObjectTypes.Ice);
        i.transform.position = bonusSpawns[Random.Range(0, bonusSpawns.Length)].transform.position;
        i.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
      }
      
    }
      

    if (Core.Instance.Player.GetComponent<Hero>().isAlive)
    {
      // With the defaults, the next roll comes 10 to 12 seconds later; the chain ends once the
      // hero is no longer alive.
      Invoke("SpawnAsteroid", Random.Range(minBonus, maxBonus));
    }
  }

  public void SpawnSideAsteroid()
  {
  }

  public GameObject SpawnDriftPoops()
  {
    return Pool.getObject(PoolObjectTypes.PoopDrift);
  }

  public GameObject SpawnFirePoops()
  {
    return Pool.getObject(PoolObjectTypes.FirePoop);
  }

    public void BGSpawn(int i)
    {
    }

  public void StarOn()
  {
    List<GameObject> choosenList = Basic_OBJ_Pool.Instance.getActiveList(PoolObjectTypes.Food);

    // The food list is walked directly; the drift list is copied first because its items are
    // deactivated.
    foreach (GameObject obj in choosenList)
    {
      var planet = obj.GetComponent<PlanetGenerator>();
      planet.MakeStar();
    }

    var tmpList = new List<GameObject>(Basic_OBJ_Pool.Instance.getActiveList(PoolObjectTypes.PoopDrift));
    foreach (GameObject obj in tmpList)
    {
      obj.SetActive(false);
    }
  }

  public void StarOff()
  {
    // Copied because every planet is deactivated inside the loop.
    List<GameObject> choosenList = new List<GameObject>(Basic_OBJ_Pool.Instance.getActiveList(PoolObjectTypes.Food));

    foreach (GameObject obj in choosenList)
    {
      var planet = obj.GetComponent<PlanetGenerator>();
      planet.UnStar();

      planet.gameObject.SetActive(false);

    }

  }

  public void SpicyOn()
  {
    List<GameObject> choosenList = Basic_OBJ_Pool.Instance.getActiveList(PoolObjectTypes.Food);

    foreach (GameObject obj in choosenList)
    {
      var planet = obj.GetComponent<PlanetGenerator>();
      planet.ClearSpecials();
    }

    var tmpList = new List<GameObject>(Basic_OBJ_Pool.Instance.getActiveList(PoolObjectTypes.PoopDrift));
    foreach (GameObject obj in tmpList)
    {
      obj.SetActive(false);
    }
  }

  public void StopFoodSpawning()
  {
    foodSpawning = false;
  }

  public void BoxBrokenSpawn(GameObject[] box)
  {
    // Spawns one food planet at each given object's position; its safety level is set before
    // Restart, then SmallThrust is applied.
    foreach (GameObject gm in box)
    {
      var plan = Pool.getObject(PoolObjectTypes.Food);
      plan.transform.position = gm.transform.position;

      if (Core.Instance.CurrentGameState == GameState.SpicyMode)
      {
        plan.GetComponent<PlanetGenerator>().SetSafe();
      }
      else
      {
        plan.GetComponent<PlanetGenerator>().SetSafeish();
      }

      plan.GetComponent<PlanetGenerator>().Restart();
      plan.GetComponent<PlanetGenerator>().SmallThrust();
    }
  }

  public IEnumerator SpawnOverTime()
  {
    yield return new WaitForSeconds(0.2f);
    var hero = Core.Instance.Player.GetComponent<Hero>();

    foodSpawning = true;

    while (foodSpawning)
    {
      var thisSpawn = spawns[Random.Range(0, spawns.Length)];

      // Waits while the hero is eating, the game is paused or the hero is in launch state, but
      // never in SpicyMode. The spawn point was already chosen before this wait.
      while ((hero.Eating || Time.timeScale == 0f || ((!hero.Eating) && hero.inLaunchState)) && Core.Instance.CurrentGameState != GameState.SpicyMode)
      {
        yield return null;
      }

      var ran = Random.Range(0, 100);

      // At most one attempt per frame: with dens 40, rolls 0..39 pass, about 40%, and SpicyMode
      // always passes.
      if (ran < dens || Core.Instance.CurrentGameState == GameState.SpicyMode)
      {
        // A zero-direction cast only tests for colliders overlapping a circle of radius 12.5 at
        // the spawn point; any hit skips this attempt.
        var hit = Physics2D.CircleCast(thisSpawn.transform.position, 12.5f, new Vector3(0, 0, 0));
        if (!hit)
        {
          Quaternion qua = Quaternion.Euler(0, 0, Random.Range(0, 360));
          var plan = Pool.getObject(PoolObjectTypes.Food);
          plan.transform.position = thisSpawn.transform.position;
          plan.transform.rotation = qua;
          if (thisSpawn.name == "safe" || Core.Instance.CurrentGameState == GameState.SpicyMode)
          {
            plan.GetComponent<PlanetGenerator>().SetSafe();
          }
          plan.GetComponent<PlanetGenerator>().Restart();
        }
      }

      yield return null;
    }
  }

  public void ClearAll()
  {
    // Stops the food coroutine and the asteroid chain; the density and side-asteroid invokes keep
    // running.
    StopAllCoroutines();

    CancelInvoke("SpawnAsteroid");

    // Copied because the objects are deactivated while the list is walked.
    List<GameObject> choosenList = new List<GameObject>(Basic_OBJ_Pool.Instance.getActiveList(PoolObjectTypes.Asteroids));

    foreach (GameObject obj in choosenList)
    {
      obj.SetActive(false);
    }

    List<GameObject> choosenList2 = new List<GameObject>(Basic_OBJ_Pool.Instance.getActiveList(PoolObjectTypes.Crates));

    foreach (GameObject obj in choosenList2)
    {
      obj.SetActive(false);
    }
  }
}
