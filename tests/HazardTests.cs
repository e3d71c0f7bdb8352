/*
 * Tests of what hazards and pickups do to the hero in a running round. Each test starts a round
 * through StartTests and takes objects from the shared pool or the scene. Touch retags those
 * objects and places them on the hero, then the test runs the loop. It then checks the hero's
 * health, the game state, the animations played and the sounds. Ended and EatSpecial are also used
 * by EndTests.
 */
using UnityEngine;
using Xunit;

public class HazardTests
{
    /// <summary>Puts a pooled object, tagged as given, on the hero for a few frames.</summary>
    public static GameObject Touch(Hero hero, PoolObjectTypes type, string tag)
    {
        return Touch(hero, Basic_OBJ_Pool.Instance.getObject(type), tag);
    }

    /// <summary>
    /// Moving the object onto the hero and running 0.1 s of the loop lets the contact, with the
    /// given tag, be handled before the caller checks.
    /// </summary>
    static GameObject Touch(Hero hero, GameObject thing, string tag)
    {
        thing.tag = tag;
        thing.transform.position = hero.transform.position;
        Loop.Run(0.1f);
        return thing;
    }

    /// <summary>
    /// A round counts as ended once the EndGameCounter's animator has played PopUp.
    /// </summary>
    public static bool Ended() { return GameObject.Find("EndGameCounter").GetComponent<Animator>().played.Contains("PopUp"); }

    [Fact]
    public void SpoiledFoodCostsAHeartAndTheLastHitEndsTheRound()
    {
        Hero hero = StartTests.StartRound();
        // Switching the food off after the contact keeps it from touching the hero again.
        Touch(hero, PoolObjectTypes.Food, "spoiled").SetActive(false);
        Assert.True(Core.Instance.Hurt);
        Assert.True(hero.isAlive);

        // The first hit above plus at most four here make five hits in all. Three seconds pass
        // before each further hit, and the loop stops as soon as the hero is dead.
        for (int hit = 0; hit < 4 && hero.isAlive; hit++)
        {
            Loop.Run(3f);
            Touch(hero, PoolObjectTypes.Food, "spoiled").SetActive(false);
        }
        // Lets the end of the round that follows the last hit play out before the asserts.
        Loop.Run(3f);

        Assert.False(hero.isAlive);
        Assert.True(Ended());
    }

    [Fact]
    public void AnIceChunkShattersOnTheHero()
    {
        Hero hero = StartTests.StartRound();
        Ice chunk = Basic_OBJ_Pool.Instance.getObject(PoolObjectTypes.Ice).GetComponent<IceControl>().chunks[0];
        // Launches the hero before the chunk is put on it.
        Program.Run("hold", "0.05");

        Touch(hero, chunk.gameObject, "ice");

        Assert.False(chunk.icesprite.activeSelf);
        Assert.Contains(GameObject.Find("AudioManager").GetComponent<AudioSource>().oneShots, c => c.name == "IceHit");
    }

    [Fact]
    public void ARogueYumKnocksTheHeroAwayAndAWormHitRipplesToItsTail()
    {
        Hero hero = StartTests.StartRound();
        Program.Run("hold", "0.05");
        RogueYums rogue = hero.rogues.GetComponentInChildren<RogueYums>();
        Touch(hero, rogue.gameObject, "rogue");
        Assert.Contains("Hurt", rogue.rig.played);

        GameObject head = hero.activeWorm;
        // The worm's holder is switched on so that its head can take part in the contact.
        head.transform.parent.gameObject.SetActive(true);
        // The head stays Untagged. After one second the bounce is expected one body segment back,
        // on WormBody2.
        Touch(hero, head, "Untagged");
        Loop.Run(1f);

        Assert.Contains("bounce", head.transform.parent.Find("WormBody2").GetComponent<Animator>().played);
    }

    [Fact]
    public void AWormFarOffInAnEmptySkyComesBackRatherThanChasingItsOwnTail()
    {
        Hero hero = StartTests.StartRound();
        GameObject head = hero.activeWorm;
        head.transform.parent.gameObject.SetActive(true);
        // Off to the side and heading across, far enough to speed up, so its tail trails past the 8 units it skips.
        head.transform.parent.position = hero.transform.position + new Vector3(250f, 0f, 0f);
        head.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
        Loop.Run(20f);

        // Starting 250 units off, the head must be within 150 units of the hero after 20 seconds.
        Assert.True(Vector2.Distance(head.transform.position, hero.transform.position) < 150f);
    }

    [Fact]
    public void AShieldBubbleAbsorbsTheNextHit()
    {
        Hero hero = StartTests.StartRound();
        Touch(hero, PoolObjectTypes.Shield, "bubble");
        Assert.True(hero.shieldActive);

        // This hit lands while the shield is up, so it uses the shield up instead of hurting the
        // hero.
        Touch(hero, PoolObjectTypes.Food, "spoiled");

        Assert.False(hero.shieldActive);
        Assert.False(Core.Instance.Hurt);
    }

    /// <summary>Launches the hero and puts food with this special model (0 spicy, 1 sweet) in its way.</summary>
    public static void EatSpecial(Hero hero, int special)
    {
        Program.Run("hold", "0.05");
        PlanetGenerator food = Basic_OBJ_Pool.Instance.getObject(PoolObjectTypes.Food).GetComponent<PlanetGenerator>();
        food.SpecialModels[special].SetActive(true);
        Touch(hero, food.gameObject, food.SpecialModels[special].name);
    }

    static Monster ChasingMonster()
    {
        Monster monster = Object.FindObjectOfType<Monster>();
        // Chase is called as many times as it takes for chasing to become true.
        monster.woken = true;
        while (!monster.chasing) monster.Chase();
        return monster;
    }

    [Fact]
    public void SpicyFoodStartsSpicyModeAndTheTimerEndsIt()
    {
        Hero hero = StartTests.StartRound();
        EatSpecial(hero, 0);
        Assert.Equal(GameState.SpicyMode, Core.Instance.CurrentGameState);

        // One second past the fire duration, the spicy timer must have run out.
        Loop.Run(Core.Instance.FireDuration + 1f);

        Assert.Equal(GameState.NormalMode, Core.Instance.CurrentGameState);
    }

    [Fact]
    public void TheMonsterStopsWhileBurntInSpicyMode()
    {
        Hero hero = StartTests.StartRound();
        EatSpecial(hero, 0);
        Monster monster = ChasingMonster();
        // The chasing monster is put on the spicy hero so that the contact burns it.
        monster.transform.position = hero.transform.position;
        Loop.Run(0.5f);
        // In the middle of the view the monster would chase at its on-screen speed.
        monster.transform.position = (Vector2)Camera.main.transform.position;
        Vector3 burnt = monster.transform.position;

        Loop.Run(1f);

        // A burnt monster has zero speed and has not moved at all in the second since.
        Assert.Equal(0f, monster.moveSpeed);
        Assert.Equal(burnt, monster.transform.position);
    }

    [Fact]
    public void ACompletedCravingRaisesCraveCount()
    {
        StartTests.StartRound();
        int before = PersistProg.CraveCount;
        // Apples are the only food the galaxy offers, and a craving starts after one point. Twelve
        // apple points are then enough to complete one craving.
        GameObject.Find("Enviroment").GetComponent<GalaxyChooser>().foods = new[] { (int)FoodTypes.Apple };
        ScoreBoard.Instance.ScoreToStartCrave = 1;

        for (int bite = 0; bite < 12; bite++)
            ScoreBoard.Instance.AddPointsToScore(1, FoodTypes.Apple);

        Assert.Equal(before + 1, PersistProg.CraveCount);
        Assert.Equal("Chime", GameObject.Find("ChimePlayer").GetComponent<AudioSource>().clip.name);
    }

    /// <summary>Starts a round with a point scored and the worms gone, and puts a finger down on the GO button.</summary>
    static Hero HoldInAQuietSky()
    {
        Hero hero = StartTests.StartRound();
        Program.Run("hold", "0.05");
        Loop.Run(1f);
        ScoreBoard.Instance.AddPointsToScore(1);
        // A quiet sky: any contact after the long hold calls the egg off.
        foreach (Wormholder worm in Object.FindObjectsOfType<Wormholder>()) worm.gameObject.SetActive(false);
        Input.SetTouch(TouchPhase.Began, Vector2.zero);
        Scenes.GoDown();
        return hero;
    }

    [Fact]
    public void TheEasterEggMonologueEndsTheRoundByImpact()
    {
        Hero hero = HoldInAQuietSky();
        // 61 seconds of holding reaches the long hold. After the release, 800 seconds is long
        // enough for the monologue to end in the hero's death by impact.
        Loop.Run(61f, 0.1f);
        Input.SetTouch(TouchPhase.Ended, Vector2.zero);
        Loop.Run(800f, 0.5f);

        Assert.False(hero.isAlive);
        Assert.Contains("Death_Impact", hero.CharRig.played);
        Assert.True(Ended());
    }

    [Fact]
    public void APoopStunMidHoldCallsOffTheLongHold()
    {
        Hero hero = HoldInAQuietSky();
        GameObject poop = Basic_OBJ_Pool.Instance.getObject(PoolObjectTypes.PoopDrift);
        // A drift poop turns solid once it has grown.
        Loop.Run(0.5f);
        // The poop is switched off after the hit, so only the one stun lands.
        Touch(hero, poop, "poop").SetActive(false);
        Assert.Contains("PoopStun", hero.CharRig.played);
        Input.SetTouch(TouchPhase.Ended, Vector2.zero);
        // After the release, the same 61 seconds pass as in the easter egg test.
        Loop.Run(61f, 0.1f);

        Assert.True(hero.isAlive);
        // The long hold would have cleared the sky and stopped the food.
        Assert.True(SpawnControl.Instance.foodSpawning);
    }

    [Fact]
    public void AFreeRoundEndsWhenTheMonsterEatsTheHero()
    {
        // In a free round, being eaten must be enough on its own to end the round.
        Hero hero = StartTests.StartRound(free: true);
        Monster monster = ChasingMonster();
        // Put on the hero, the chasing monster must eat it within two seconds.
        monster.transform.position = hero.transform.position;
        Loop.Run(2f);

        Assert.False(hero.isAlive);
        Assert.True(Ended());
    }
}
