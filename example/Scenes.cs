using System.Collections.Generic;
using MoreMountains.NiceVibrations;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;
using static Build;
using static FoodTypes;

/// <summary>
/// The engine's part of the game's two scenes: each builder creates the objects the scripts find
/// by name or tag or are wired to, fills their inspector fields and wires the buttons. The order
/// in which components are added stands for the project's script execution order.
/// </summary>
public static class Scenes
{
    public const string Logo = "FrontLogo";
    public const string Drift = "Drift";

    /// <summary>Seconds the logo animatic plays before its last frame's event calls Animatic.Done.</summary>
    public const float AnimaticLength = 2f;

    /// <summary>Seconds the opening transition covers the start button after Drift loads.</summary>
    const float TransitionCover = 0.25f;

    /// <summary>How far the camera stands back from the play plane.</summary>
    const float CameraDistance = 150f;

    /// <summary>The project's layers: ice chunks, the colliders without a body of their own
    /// (followers, zones, worm bodies), which the layer matrix keeps apart, and the worm heads.</summary>
    const int IceLayer = 8, StillLayer = 9, WormLayer = 10;

    /// <summary>The scene's free-edition switch (Core.free); off, the full game.</summary>
    public static bool Free;

    /// <summary>The GO button's pointer-down, as the scene's event trigger called it.</summary>
    public static System.Action GoDown;

    public static void Register()
    {
        SceneManager.Register(Logo, BuildLogo);
        SceneManager.Register(Drift, BuildDrift);
    }

    static GameObject Camera(GameObject parent)
    {
        GameObject cam = Obj("Main Camera", parent, typeof(Camera));
        cam.tag = "MainCamera";
        cam.transform.localPosition = new Vector3(0f, 0f, -CameraDistance);
        cam.GetComponent<Camera>().fieldOfView = 48f;
        return cam;
    }

    static void BuildLogo()
    {
        Camera(null);
        GameObject front = Obj("FrontLogo", null, typeof(Animator), typeof(FrontLogoLoad));
        FrontLogoLoad load = front.GetComponent<FrontLogoLoad>();
        GameObject animatic = Obj("Animatic", null, typeof(Animator), typeof(Animatic));
        animatic.GetComponent<Animatic>().final = true;
        animatic.GetComponent<Animatic>().control = front;
        load.animatic = animatic;
        load.TransitionUI = Thing("TransitionUI");
        load.TransitionUI.SetActive(false);
        Fill(front);
        Fill(animatic);
        // The animatic clip's last frame called Animatic.Done; the builder's timer stands for it.
        Click(Thing("PlayButton"), () => { load.PlayVideo(); Loop.After(AnimaticLength, () => { if (animatic != null) animatic.SendMessage("Done"); }); });
        Click(Thing("SkipButton"), load.Skip);
    }

    static void BuildDrift()
    {
        List<GameObject> roots = new List<GameObject>();
        // The project's physics settings: the game floats in space.
        Physics2D.gravity = Vector2.zero;
        Physics2D.IgnoreLayerCollision(IceLayer, StillLayer);
        // Script execution order: the singletons that others read in Awake and Start come first.
        GameObject loc = Obj("LocalizationManager", null, typeof(LocalizationManager));
        GameObject audio = Obj("AudioManager", null, typeof(Bralarel_AudioManager));
        Bralarel_AudioManager sound = audio.GetComponent<Bralarel_AudioManager>();
        sound.SoundFilesToAdd = Clips("BombBlast", "Bounce", "BubbleOn", "BubblePop", "Button", "Cash", "Chime", "Chomp1", "Chomp2", "Chomp3", "Crack", "Crash",
            "CraveChime", "CravingStart", "Fuse", "Gliss", "Growl", "Hurt", "IceHit", "Laser", "Launch1", "Launch2", "Launch3", "LongFart", "MeteorBounce", "pooStuck1", "pooStuck2", "pooStuck3", "SadLose",
            "SlowDown", "SmallWin", "Spicy", "StuckVox", "SugarStart", "Transition", "TransitionOut", "Triple", "Whoosh", "WormBounce", "Zap");
        sound.MusicFilesToAdd = Clips("MainTrack", "MainTrackAlt", "IntroTrack", "FireTrack", "UnicornTrack");
        roots.Add(loc);
        roots.Add(audio);
        // The Core brings the saved progress, which the round stats read at Start.
        GameObject coreObj = Obj("GameRules", null, typeof(Core));
        Core core = coreObj.GetComponent<Core>();

        GameObject rig = Obj("GameRig");
        roots.Add(rig);
        // newCam moves its own object; the shake moves the child camera inside it.
        GameObject camRig = Camera(rig);
        newCam cam = camRig.AddComponent<newCam>();
        cam.cam = camRig.GetComponent<Camera>();
        cam.shaker = Obj("ShakeCamera", camRig, typeof(Camera), typeof(camShake)).GetComponent<camShake>();
        cam.followSpeed = cam.followSpeedTight = 8f;
        cam.followSpeedLoose = 4f;
        cam.heroZoomIn = 30f;
        cam.heroZoomOut = 45f;
        camRig.AddComponent<LightingTemperatureControl>();

        GameObject ui = Obj("Canvas", null, typeof(Canvas));
        roots.Add(ui);
        GameObject score = Obj("ScoreBoard", ui, typeof(Animator), typeof(ScoreBoard), typeof(RoundStats), typeof(CraveTracker));
        ScoreBoard board = score.GetComponent<ScoreBoard>();
        board.ScoreText = Thing("ScoreText", score).GetComponent<Text>();
        board.CoinText = Thing("CoinText", score).GetComponent<Text>();
        board.pointsToAddText = Thing("PointsToAdd", Thing("PointsHolder", score)).GetComponent<Text>();
        board.warpAmounts = new[] { 100, 250, 500, 1000, 2000, 4000 };

        GameObject timer = Obj("SpecialModeTimer", ui, typeof(Animator), typeof(SpecialModeTimer));
        GameObject end = Obj("EndGameCounter", ui, typeof(Animator), typeof(ProgressTracker));
        GameObject settings = Obj("SettingsMenu", ui, typeof(Animator), typeof(SettingsMenu));
        foreach (string n in new[] { "BuyPanel",
            "HintText", "InputDetection_MenuMode", "LogoShine", "EggMount" })
            Thing(n, ui);
        Thing("speechMount", ui).AddComponent<WedgeHackWorldSpace>();
        SettingsMenu menu = settings.GetComponent<SettingsMenu>();
        menu.settingsInfo = Thing("SettingsInfo", settings).GetComponent<Animator>();
        menu.PauseButton = Btn("PauseButton", ui, menu.MenuOn);
        Btn("MenuCloseButton", settings, menu.MenuOff);
        Btn("SettingsButton", settings, menu.SwitchToSettings);
        Btn("BackButton", settings, menu.SwitchToMenu);
        menu.SoundButton = Btn("SoundButton", settings, menu.ToggleSound);
        menu.MusicButton = Btn("MusicButton", settings, menu.ToggleMusic);
        menu.VeganButton = Btn("VeganButton", settings, menu.ToggleVegan);
        menu.OneTouchButton = Btn("OneTouchButton", settings, menu.ToggleOneTouch);
        menu.HapticButton = Btn("HapticButton", settings, menu.ToggleHaptic);
        Btn("ResetStatsButton", settings, menu.ResetStats);
        GameObject swap = Obj("OneTouchSwap", settings, typeof(Image), typeof(OneTouchSwap));
        Click(swap, swap.GetComponent<OneTouchSwap>().Clicked);
        // Its label is a localized text, key 5 ("Credits"), in the language's font.
        GameObject credits = Btn("CreditsButton", settings, menu.CreditsOn).gameObject;
        credits.AddComponent<LocalizedText>().key = "5";
        credits.AddComponent<LocalizedFont>();
        menu.creditWindow = Obj("Credits", ui, typeof(Animator), typeof(CreditsWindow));
        Btn("CreditsDoneButton", menu.creditWindow, menu.creditWindow.GetComponent<CreditsWindow>().Done);
        menu.creditWindow.SetActive(false);
        Btn("RestoreButton", settings, Obj("Restore", settings, typeof(Restore)).GetComponent<Restore>().Click).gameObject.AddComponent<AndroidCheckAndDisable>();
        Camera lit = camRig.GetComponent<Camera>();
        Lighting("Brightness", ui, lit, 2f, t => t.SetBrightness());
        Lighting("Temperature", ui, lit, LightingTemperatureControl.maxTemperature, t => t.SetTemperature());
        Lighting("Saturation", ui, lit, 1f, t => t.SetSaturation());
        ProgressTracker tracker = end.GetComponent<ProgressTracker>();
        Btn("ResetButton", end, tracker.ResetPushed);
        Btn("LeaderboardButton", end, tracker.Leaderboard);
        GameObject bubble = Obj("StartBubble", ui, typeof(Animator), typeof(NewIntroBubbles));
        GameObject tutorial = Obj("TutorialHandler", ui, typeof(Animator), typeof(TutorialHandler));
        Btn("TutorialNextButton", tutorial, tutorial.GetComponent<TutorialHandler>().ButtonClicked);
        // The "Exit_Tutorial" clip's last frame called readyToDelete; the Animator stand-in sends it,
        // on unscaled time as the tutorial plays while the game is paused.
        tutorial.GetComponent<Animator>().AddEvent("Exit_Tutorial", 0.5f, "readyToDelete");
        tutorial.GetComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
        tutorial.GetComponent<TutorialHandler>().TutorialEntries = new[] { new TutorialEntry { TutType = Tutorials.Init_One, MessageObject = Thing("TutorialMessage", tutorial) } };
        tutorial.GetComponent<TutorialHandler>().TutorialEntries[0].MessageObject.SetActive(false);
        PopupText[] popups = new PopupText[4];
        for (int i = 0; i < popups.Length; i++)
            popups[i] = Obj("Popup" + i, ui, typeof(Animator), typeof(Text), typeof(PopupText)).GetComponent<PopupText>();

        GameObject env = Obj("Enviroment", null, typeof(GalaxyChooser));
        roots.Add(env);
        // A galaxy for each name from "Lunch Time!" (key 11) on, each serving its foods, with its
        // own backdrop; GalaxyChooser turns on the one it picks.
        FoodTypes[][] menus =
        {
            new[] { Hotdog, Chicken, Burger, Pizza, Sandwich, Taco },
            new[] { Bacon, Egg, Muffin, Pancake, Waffle, Toast, CinnamonBun },
            new[] { Carrot, Broccoli, Tomato, Eggplant, Radish, Corn, Lettuce },
            new[] { Strawberry, Banana, Apple, Orange, Pineapple, Watermelon, Cherry },
            new[] { Chicken, Fish, Ham, Steak, Sushi, Corn, Broccoli },
            new[] { Pie, Cake, Cookie, IceCream, Cupcake, Donut },
            Enumerable.Range(0, (int)FoodTypes.Junk).Select(f => (FoodTypes)f).ToArray(),
            new[] { Sandwich, Chicken, Cheese, Apple, Watermelon, Pie, Cookie },
            new[] { Hotdog, Burger, Steak, Chicken, Corn, Fish },
            new[] { Strawberry, Banana, Apple, Orange, Pineapple, Watermelon, Cherry }
        };
        GameObject[] galaxies = new GameObject[menus.Length];
        for (int g = 0; g < menus.Length; g++)
        {
            GameObject galaxy = galaxies[g] = Obj("Galaxy" + g, env, typeof(SkySet));
            galaxy.GetComponent<SkySet>().foodRange = menus[g].Select(f => (int)f).ToArray();
            galaxy.GetComponent<SkySet>().nameInt = 11 + g;
            Backdrop(galaxy);
            galaxy.SetActive(false);
        }
        env.GetComponent<GalaxyChooser>().galaxies = galaxies;
        GameObject bg = Obj("BGchanger", env, typeof(BGChanger));
        bg.GetComponent<BGChanger>().meshes = Enumerable.Range(0, 6).Select(i => Obj("Background" + i, bg, typeof(MeshRenderer), typeof(BGSlider)).GetComponent<MeshRenderer>()).ToArray();
        Obj("PlanetFlat", env, typeof(MeshRenderer));
        Obj("Accent1", env, typeof(MeshRenderer));
        Obj("Accent2", env, typeof(MeshRenderer));
        Obj("CratePreviewSprite", env, typeof(SpriteRenderer));
        Obj("PreviewAsteroid", env, typeof(SpriteRenderer));
        // The spawn points ride with the camera around the edge of the view, so food keeps coming
        // wherever the hero flies.
        for (int i = 0; i < 6; i++)
        {
            GameObject s = Obj("Spawn" + i, camRig);
            s.tag = "spawn";
            s.transform.localPosition = new Vector3(Mathf.Cos(i * Mathf.PI / 3f) * 30f, Mathf.Sin(i * Mathf.PI / 3f) * 40f, CameraDistance);
        }
        // Kill triggers ride with the camera well outside the view and put away what falls behind,
        // far enough out that a new worm, which speeds up past 200, catches up before it meets one.
        for (int i = 0; i < 4; i++)
        {
            GameObject kill = Obj("KillTrigger" + i, camRig, typeof(BoxCollider2D), typeof(Kill_Trigger));
            kill.GetComponent<Collider2D>().isTrigger = true;
            kill.GetComponent<BoxCollider2D>().size = i < 2 ? new Vector2(40f, 900f) : new Vector2(900f, 40f);
            kill.transform.localPosition = new Vector3(i == 0 ? -420f : i == 1 ? 420f : 0f, i == 2 ? -420f : i == 3 ? 420f : 0f, CameraDistance);
            kill.layer = StillLayer;
        }
        GameObject safe = Obj("safe", camRig);
        safe.tag = "BonusSpawn";
        safe.transform.localPosition = new Vector3(0f, 25f, CameraDistance);

        GameObject hero = Obj("Hero", null, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Hero), typeof(BralarelAnalyticTracker));
        roots.Add(hero);
        hero.tag = "rocket";
        hero.GetComponent<Rigidbody2D>().gravityScale = 0f;
        hero.GetComponent<Rigidbody2D>().isKinematic = true;
        hero.GetComponent<CircleCollider2D>().radius = 2f;
        Hero h = hero.GetComponent<Hero>();
        h.LaunchForce = 12f;
        h.scanlayers = -1;
        h.PauseButton = menu.PauseButton;
        h.wormRange = new[] { 500, 1500, 3000 };
        h.goButton = Thing("GoButton", ui);
        h.goButton.AddComponent<Button>();
        GoDown = () => { if (h != null && h.goButton.activeInHierarchy) h.InputCheckDown(); };
        h.Effects = System.Array.ConvertAll(new[] { "BonusBlast", "BonusStars", "CravingGot", "EatEffect", "EatLoop", "FireEars1", "FireEars2", "FireOn1", "FireOn2", "GoldEat",
            "Hunger", "Launch", "LaunchCharge", "Sleep", "Speed", "SpeedFire", "SpeedRev", "Sweat", "SweetBlast", "SweetSparkle", "UnStuck", "Zapped" },
            n => new HeroEffect { Name = n, ParticleSys = Obj(n, hero, typeof(ParticleSystem)).GetComponent<ParticleSystem>() });
        h.CharRig = Obj("CharRig", hero, typeof(Animator)).GetComponent<Animator>();
        h.goldPoop = BonusPoop("GoldPoop", "goldpoop");
        h.silverPoop = BonusPoop("SilverPoop", "silverpoop");
        h.emeraldPoop = BonusPoop("EmeraldPoop", "emeraldpoop");
        // The timer over the spinning hero stays upright; the face looks at the food near it.
        h.PoopTimerText = Obj("PoopTimerText", hero, typeof(Text), typeof(KeepVertical)).GetComponent<Text>();
        Obj("Face", hero, typeof(eyeController)).GetComponent<eyeController>().layers = -1;
        // A few rogue yums drift about; the monster eats the ones it meets.
        h.rogues = Obj("Rogues");
        roots.Add(h.rogues);
        for (int i = 0; i < 3; i++)
        {
            GameObject rogue = Obj("RogueYum" + i, h.rogues, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(RogueYums));
            rogue.tag = "rogue";
            rogue.GetComponent<CircleCollider2D>().radius = 3f;
            rogue.transform.position = new Vector3(-60f + i * 60f, 220f + i * 40f, 0f);
        }
        // Three worm tiers, each a holder with a head and a body trailing it; the first is the active worm.
        h.worms = new GameObject[3];
        for (int w = 0; w < h.worms.Length; w++)
        {
            GameObject holder = h.worms[w] = Obj("Wormholder" + w, null, typeof(Wormholder));
            GameObject head = Obj("Worm", holder, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Animator), typeof(Worm));
            head.GetComponent<Rigidbody2D>().isKinematic = true;
            head.GetComponent<Worm>().setMoveSpeed = 10f;
            // The worm's targets: anything but its own parts and the zones.
            head.layer = WormLayer;
            head.GetComponent<Worm>().layers = ~(1 << StillLayer | 1 << WormLayer);
            GameObject[] body = Enumerable.Range(1, 2).Select(i => Obj("WormBody" + i, holder, typeof(CircleCollider2D), typeof(Animator), typeof(WormBody))).ToArray();
            // A bounce wave runs to the head along flanks[0] and to the tail along flanks[1]; the
            // tail has no flanks[1] and no leg.
            for (int i = 0; i < body.Length; i++)
            {
                WormBody part = body[i].GetComponent<WormBody>();
                part.leader = i == 0 ? head : body[i - 1];
                part.spriteID = i + 1;
                part.flanks = i + 1 < body.Length ? new[] { part.leader, body[i + 1] } : new[] { part.leader };
                body[i].layer = StillLayer;
            }
            head.GetComponent<Worm>().flanks = new[] { body[0] };
            holder.GetComponent<Wormholder>().nodes = body.Prepend(head).ToArray();
            Fill(holder);
            body[body.Length - 1].GetComponent<WormBody>().leg = null;
        }
        h.activeWorm = h.worms[0].transform.GetChild(0).gameObject;
        GameObject skins = Obj("SkinChanger", hero, typeof(SkinChanger));
        SkinChanger changer = skins.GetComponent<SkinChanger>();
        Obj("Body", skins, typeof(SkinnedMeshRenderer));
        Btn("LockButton", ui, changer.LockButtonPressed);
        changer.skinOrder = new[] { 0, 1, 2, 3 };
        changer.skinEntries = new Skin[4];
        for (int i = 0; i < changer.skinEntries.Length; i++)
            changer.skinEntries[i] = new Skin { skinName = "Yum" + i, mat = new Material((Shader)null), exempts = new SkinnedMeshRenderer[0], trail = Prefab("Trail" + i, typeof(TrailRenderer), typeof(TrailControl)) };
        changer.skinEntries[1].coinCost = 50;
        changer.skinEntries[2].statUnlock = true;
        changer.skinEntries[2].statType = StatTypes.crave;
        changer.skinEntries[2].statGoal = 3;
        changer.skinEntries[3].dollarCost = 0.99f;
        changer.skinEntries[3].exclusive = true;
        Btn("RightSkinButton", ui, changer.ButtonRight);
        Btn("LeftSkinButton", ui, changer.ButtonLeft);
        changer.coinButton = Btn("CoinButton", ui, changer.CoinButton).gameObject;
        changer.dollarButton = Btn("DollarButton", ui, changer.DollarButton).gameObject;
        changer.altDollarButton = Btn("AltDollarButton", ui, changer.DollarButton).gameObject;
        Btn("BuyWindowClose", ui, changer.WindowCloseButton);
        changer.introWorm = new[] { Obj("IntroWorm", env, typeof(IntroWorm)) };
        RoundStats stats = score.GetComponent<RoundStats>();
        stats.initCounts = new int[stats.foods.Length];
        stats.counts = new int[stats.foods.Length];
        // The destroyed planet's chunks fly apart from the effect.
        Obj("PlanetChunk", Obj("Destroyed", env, typeof(DestroyedEffect)), typeof(Rigidbody), typeof(PlanetChunk));
        Obj("BonesDestroyed", env, typeof(DestroyedEffect));

        GameObject crate = Obj("IntroCrate", null, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Crate));
        roots.Add(crate);
        crate.tag = "crate";
        crate.transform.position = new Vector3(0f, 150f, 0f);
        crate.GetComponent<Rigidbody2D>().gravityScale = 0f;
        crate.GetComponent<BoxCollider2D>().size = new Vector2(4f, 4f);
        crate.GetComponent<Crate>().IntroCrate = true;
        crate.GetComponent<Crate>().boxPoints = Enumerable.Range(0, 6).Select(i => Obj("BoxPoint" + i, null)).ToArray();
        for (int i = 0; i < 6; i++) crate.GetComponent<Crate>().boxPoints[i].transform.position = new Vector3((i - 2.5f) * 12f, 175f, 0f);

        // The first tutorial waits on the intro's flight path, below the crate.
        GameObject lesson = Obj("TutorialTrigger", null, typeof(BoxCollider2D), typeof(TutorialTrigger));
        roots.Add(lesson);
        lesson.GetComponent<Collider2D>().isTrigger = true;
        lesson.GetComponent<BoxCollider2D>().size = new Vector2(40f, 4f);
        lesson.transform.position = new Vector3(0f, 120f, 0f);
        lesson.layer = StillLayer;

        GameObject monster = Obj("Monster", null, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Monster));
        roots.Add(monster);
        monster.tag = "sleepmonster";
        monster.transform.position = new Vector3(0f, -200f, 0f);
        monster.GetComponent<Rigidbody2D>().gravityScale = 0f;
        monster.GetComponent<Rigidbody2D>().isKinematic = true;
        monster.GetComponent<Collider2D>().isTrigger = true;
        Monster beast = monster.GetComponent<Monster>();
        beast.wakeUpAmt = 10;
        beast.minSpeed = 12f;
        beast.maxSpeed = 16f;
        beast.speeds = new[] { 10f, 12f, 14f, 16f };
        // What the monster leaves of the hero: its eyes bounce out, and go once put away.
        beast.DeathObj = Prefab("HeroEyes", typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(EyesBounce), typeof(DestroyOnDisable));
        // The robot skin's eyes fire lasers; the eyes follow the hero.
        LaserBlaster blaster = beast.lasers = Obj("LaserBlaster", monster, typeof(LaserBlaster)).GetComponent<LaserBlaster>();
        blaster.speed = 40f;
        blaster.lasers = Enumerable.Range(0, 2).Select(i => Obj("Laser" + i, monster, typeof(SpriteRenderer), typeof(TrailRenderer), typeof(CircleCollider2D), typeof(Laser)).GetComponent<Laser>()).ToArray();
        Obj("MonsterEyes", monster, typeof(MonsterEye));
        // The chase starts from points around the view, off screen, that move with the camera.
        beast.points = Enumerable.Range(0, 4).Select(i => Obj("MonsterPoint" + i, camRig)).ToArray();
        for (int i = 0; i < 4; i++) beast.points[i].transform.localPosition = new Vector3(i % 2 == 0 ? -70f : 70f, i < 2 ? -50f : 50f, CameraDistance);

        GameObject misc = Obj("Misc");
        roots.Add(misc);
        Obj("Haptics", misc, typeof(HapticsControl));
        // The whoosh rides with the hero and hears the food it passes.
        GameObject whoosh = Obj("WhooshMaker", misc, typeof(CircleCollider2D), typeof(WhooshMaker), typeof(FixedFollow));
        whoosh.GetComponent<CircleCollider2D>().isTrigger = true;
        whoosh.GetComponent<CircleCollider2D>().radius = 8f;
        whoosh.GetComponent<FixedFollow>().targ = hero;
        whoosh.layer = StillLayer;
        Obj("EasterEgg", misc, typeof(EasterEgg));
        NewLBs boards = Obj("Leaderboards", misc, typeof(NewLBs)).GetComponent<NewLBs>();
        Set(boards, "entryPrefab", Prefab("LeaderboardEntry", typeof(LeaderboardEntry)));
        GameObject loading = Obj("LoadingText", end, typeof(Text), typeof(LB_Loading));
        loading.SetActive(false);
        Set(boards, "fallbackMessage_Loading", loading.GetComponent<Text>());
        hideUI hide = Obj("HideUI", misc, typeof(hideUI)).GetComponent<hideUI>();
        hide.UI_Obj = ui;
        Click(hide.gameObject, hide.Toggle);
        IAPManager store = Obj("IAP", misc, typeof(IAPManager)).GetComponent<IAPManager>();
        GameObject trailMenu = Obj("TrailMenu", misc, typeof(Animator), typeof(TrailMenu));
        Obj("TrailHolder", trailMenu, typeof(ContentSizeFitter));
        TrailMenu trails = trailMenu.GetComponent<TrailMenu>();
        trails.TrailPrefab = Prefab("TrailItem", typeof(TrailItem));
        trails.ParentAfterStart = ui;
        trails.TrailEntries = new[]
        {
            new TrailObject { NameOfTrail = "Ribbon", UnlockedAtStart = true, TrailPrefabToSpawn = changer.skinEntries[0].trail },
            new TrailObject { NameOfTrail = "Sparkle", UnlockedAtStart = true, TrailPrefabToSpawn = changer.skinEntries[1].trail },
            new TrailObject { NameOfTrail = "Glow", TrailPrefabToSpawn = changer.skinEntries[2].trail }
        };
        for (int i = 0; i < 4; i++)
        {
            GameObject corner = Obj("Corner" + i, camRig);
            corner.tag = "bounce";
            corner.transform.localPosition = new Vector3(i % 2 == 0 ? -100f : 100f, i < 2 ? -100f : 100f, CameraDistance);
        }

        GameObject pool = Obj("Pool", null, typeof(Basic_OBJ_Pool));
        roots.Add(pool);
        pool.GetComponent<Basic_OBJ_Pool>().ListOfObjectsToPool = new[]
        {
            Pooled(PoolObjectTypes.Food, 20, "Food", "1second", typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(PlanetGenerator)),
            Pooled(PoolObjectTypes.Asteroids, 6, "Asteroid", "mountain", typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Asteroid)),
            Pooled(PoolObjectTypes.Crates, 3, "Crate", "crate", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Crate), typeof(FoodElement)),
            Pooled(PoolObjectTypes.Ice, 3, "Ice", "ice", typeof(IceControl)),
            Pooled(PoolObjectTypes.PoopDrift, 3, "DriftPoop", "inertGas", typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(driftPoop)),
            Pooled(PoolObjectTypes.FirePoop, 3, "FirePoop", "poop", typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(firePoop)),
            Pooled(PoolObjectTypes.Bomb, 2, "Bomb", "Untagged", typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Bomb)),
            Pooled(PoolObjectTypes.Shield, 2, "Shield", "bubble", typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(ShieldObject)),
        };
        Obj("Spawner", pool, typeof(SpawnControl));
        // A special's model name is the tag the food takes: 0 spicy, 1 sweet, 2 HealthUp, 3 Coin.
        GameObject food = pool.GetComponent<Basic_OBJ_Pool>().ListOfObjectsToPool[0].PrefabToSpawn;
        food.GetComponent<PlanetGenerator>().SpecialModels = new[] { "spicy", "sweet", "HealthUp", "Coin" }.Select(n => Obj(n, food)).ToArray();
        // The star model's sprites pick a star type for the food two levels up.
        food.GetComponent<PlanetGenerator>().starModel = Obj("StarModel", food);
        Obj("Stars", food.GetComponent<PlanetGenerator>().starModel, typeof(StarRandomizer));
        Fill(food);
        Loop.Asset(food);
        // The ice is a cluster of chunks, each a trigger that shatters on the hero, shuffled over
        // the cluster's spots.
        IceControl ice = pool.GetComponent<Basic_OBJ_Pool>().ListOfObjectsToPool[3].PrefabToSpawn.GetComponent<IceControl>();
        ice.chunks = Enumerable.Range(0, 3).Select(i => Obj("IceChunk" + i, ice.gameObject, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Ice)).GetComponent<Ice>()).ToArray();
        foreach (Ice chunk in ice.chunks)
        {
            chunk.tag = "ice";
            chunk.gameObject.layer = IceLayer;
            chunk.GetComponent<CircleCollider2D>().isTrigger = true;
            chunk.GetComponent<CircleCollider2D>().radius = 4f;
            chunk.icesprite = Obj("IceSprite", chunk.gameObject, typeof(SpriteRenderer));
        }
        ice.positions = Enumerable.Range(0, 5).Select(i => Obj("IceSpot" + i, ice.gameObject)).ToArray();
        for (int i = 0; i < 5; i++) ice.positions[i].transform.localPosition = new Vector3(Mathf.Cos(i * 1.26f) * 8f, Mathf.Sin(i * 1.26f) * 8f, 0f);
        Fill(ice.gameObject);
        Loop.Asset(ice.gameObject);
        // The bubble is collected through the hero's trigger message.
        pool.GetComponent<Basic_OBJ_Pool>().ListOfObjectsToPool[7].PrefabToSpawn.GetComponent<Collider2D>().isTrigger = true;

        // The start animation takes the button away once the start goes ahead; the opening
        // transition covers it for its first moments.
        GameObject startButton = Thing("FakeStartButton", ui);
        Button start = Click(startButton, () => { core.InitialLaunchStart(); if (!core.locked) startButton.SetActive(false); });
        start.interactable = false;
        Loop.After(TransitionCover, () => { if (start != null) start.interactable = true; });
        Btn("RestartButton", end, core.Restart);
        roots.Insert(2, coreObj);
        core.Player = hero;
        core.free = Free;
        core.popupText = popups[0];
        core.instructText = popups[1];
        core.hintText = popups[2];
        core.cravingText = popups[3];
        core.PersistPrefab = Prefab("Persist", typeof(SerializeSaveLoad), typeof(PersistProg));
        core.welcomeToSpawn = Prefab("WelcomeObject", typeof(WelcomeObject));
        GameObject transition = Obj("TransitionUI", null, typeof(Canvas), typeof(TransitionInterface));
        GameObject screen = Obj("TransitionScreen", transition, typeof(Animator));
        Bobbing icon = Obj("IconHolder", transition, typeof(Animator), typeof(Bobbing)).GetComponent<Bobbing>();
        icon.range = 10f;
        icon.speed = 0.5f;
        // The screen's Begin clip opens the scene and its End clip covers it; their events play
        // the transition sounds and move the canvas.
        TranstitionReset reset = screen.AddComponent<TranstitionReset>();
        reset.icons = transition.GetComponentsInChildren<Bobbing>();
        reset.canvas = transition.GetComponent<Canvas>();
        Animator clips = screen.GetComponent<Animator>();
        clips.AddEvent("Begin", 0f, "ChimeOut");
        clips.AddEvent("Begin", 0.3f, "CanvasMoveToBottom");
        clips.AddEvent("End", 0f, "CanvasMoveToTop");
        clips.AddEvent("End", 0f, "Chime");
        Fill(transition);
        core.TransitionPrefab = Loop.Asset(transition);
        // The intro clip's events play its sounds.
        core.Startanim = Obj("Startanim", ui, typeof(Animator), typeof(IntroTriggers), typeof(DestroySelf));
        Animator intro = core.Startanim.GetComponent<Animator>();
        intro.AddEvent("Start", 0.5f, "Sound", "Gliss");
        intro.AddEvent("Start", 1.5f, "Vox", "Chomp1");
        intro.AddEvent("Start", 3f, "MusicOn");
        intro.AddEvent("Start", 3.2f, "DestroyMe");
        core.popUpUI = Thing("PopUp", ui);
        // Localized texts: the welcome lines are keys 51 and 52, the pitches after them 53 and 54.
        core.PopUpUIFirstText = Localized("FirstText", core.popUpUI, "51");
        core.PopUpUIFirstText2 = Localized("FirstText2", core.popUpUI, "54");
        core.PopUpUIReturningText = Localized("ReturningText", core.popUpUI, "52");
        core.PopUpUIReturningText2 = Localized("ReturningText2", core.popUpUI, "53");
        Btn("PopUpCloseButton", core.popUpUI, core.ClosePopUp);
        core.popUpUI.SetActive(false);
        // After the Core, which brings the saved progress that the AYCE bar reads at Start.
        AllYouCanEat ayce = Obj("AYCE", ui, typeof(AllYouCanEat)).GetComponent<AllYouCanEat>();
        ayce.ayceBar = Btn("AyceBar", ui, ayce.BarTapped).gameObject;
        ayce.ayceWindow = Thing("AyceWindow", ui);
        ayce.ayceWindow.SetActive(false);
        Btn("AyceCloseButton", ui, ayce.CloseButton);
        Obj("AycePrice", ui, typeof(Text), typeof(UpdateIAPPrice));
        // The pack is bought through the store, never by calling PackBought directly.
        Btn("AyceBuyButton", ayce.ayceWindow, store.BuyAllYouCanEatPack);

        Scenery(env, misc, hero, ui);
        foreach (GameObject r in roots) Fill(r);
        Wire(roots);
    }

    /// <summary>A galaxy's backdrop. The background sprite's swap clips show the craved food and
    /// take it back.</summary>
    static void Backdrop(GameObject galaxy)
    {
        GameObject sprite = Obj("BGSprite", galaxy, typeof(Animator), typeof(SpriteRenderer), typeof(SceneryCraving));
        sprite.tag = "BGSprite";
        sprite.GetComponent<Animator>().AddEvent("Swap", 0.5f, "SwapFromAnim");
        sprite.GetComponent<Animator>().AddEvent("SwapBack", 0.5f, "SwapBackFromAnim");
        GameObject hold = Obj("BGhold", galaxy, typeof(SpriteRenderer));
        hold.tag = "BGhold";
        hold.transform.localPosition = new Vector3(80f, 300f, 600f);
        Obj("Rain", galaxy, typeof(ParticleSystem), typeof(RainControl)).GetComponent<RainControl>().range = new Vector2(10f, 40f);
        Obj("Nebula", galaxy, typeof(MeshRenderer), typeof(ScrollingUVs_Layers), typeof(TextureOffset)).GetComponent<Renderer>().sharedMaterial = new Material((Shader)null);
        PlanetRotation moon = Obj("Moon", galaxy, typeof(PlanetRotation), typeof(RandomStartRotation)).GetComponent<PlanetRotation>();
        moon.random = true;
        moon.Min = 5f;
        moon.Max = 20f;
        moon.gameObject.AddComponent<BG_Scalar>().min = 0.8f;
        moon.GetComponent<BG_Scalar>().max = 1.2f;
        AnimRandomizer rock = Obj("Rock", galaxy, typeof(SpriteRenderer), typeof(Animator), typeof(RandomSprite), typeof(RandomOnOff), typeof(AnimRandomizer)).GetComponent<AnimRandomizer>();
        rock.min = 0.8f;
        rock.max = 1.2f;
        Obj("FarGalaxy", galaxy, typeof(ParticleSystem), typeof(FarGalaxy));
        GameObject elements = Obj("Elements", galaxy, typeof(BG_ElementControls));
        elements.GetComponent<BG_ElementControls>().elems = Enumerable.Range(0, 2).Select(i => Obj("Element" + i, elements, typeof(MeshRenderer), typeof(BGElemMonitor))).ToArray();
        foreach (GameObject e in elements.GetComponent<BG_ElementControls>().elems) e.GetComponent<BGElemMonitor>().controller = elements;
    }

    /// <summary>The intro props and the followers of the hero, each running on its own.</summary>
    static void Scenery(GameObject env, GameObject misc, GameObject hero, GameObject ui)
    {
        frontTruck truck = Obj("FrontTruck", env, typeof(Rigidbody2D), typeof(frontTruck)).GetComponent<frontTruck>();
        truck.speedMinMax = new Vector2(10f, 20f);
        truck.torqueMinMax = new Vector2(-5f, 5f);
        Obj("HiddenCar", env, typeof(Rigidbody2D), typeof(HiddenCar));
        Obj("Fuds", env, typeof(fuds));
        // The viking's clips: Idle (its default state) and Attack each pick the next with AnimType;
        // the attack sprays blood.
        Animator viking = Obj("Viking", env, typeof(Animator), typeof(VikingBuilder)).GetComponent<Animator>();
        viking.AddEvent("Idle", 0f, "StartAnim");
        viking.AddEvent("Idle", 2f, "AnimType");
        viking.AddEvent("Attack", 0.4f, "BloodSpray");
        viking.AddEvent("Attack", 1f, "AnimType");
        viking.Play("Idle");
        RobotStars robot = Obj("RobotStar", env, typeof(RobotStars)).GetComponent<RobotStars>();
        robot.horizRange = new Vector2(-40f, 40f);
        robot.vertRange = new Vector2(40f, 60f);
        robot.depthRange = new Vector2(100f, 300f);
        GameObject slow = Obj("SlowZone", env, typeof(BoxCollider2D), typeof(TimeSlowEffect));
        slow.GetComponent<Collider2D>().isTrigger = true;
        slow.transform.position = new Vector3(200f, 200f, 0f);
        slow.layer = StillLayer;
        // Behind the view, the scenery cleaner puts away what its 3D collider meets.
        Obj("SceneryCleaner", env, typeof(Collider), typeof(SceneryCleaner));

        // The sweeper rides on the hero and makes the junk it passes safe.
        GameObject sweeper = hero.GetComponent<Hero>().sweeper = Obj("Sweeper", misc, typeof(CircleCollider2D), typeof(SweeperFollow));
        sweeper.tag = "sweeper";
        sweeper.GetComponent<CircleCollider2D>().isTrigger = true;
        sweeper.GetComponent<CircleCollider2D>().radius = 10f;
        sweeper.GetComponent<SweeperFollow>().targ = hero;
        sweeper.layer = StillLayer;
        Obj("HeroLight", misc, typeof(camFollow)).GetComponent<camFollow>().speed = 0.1f;
        Obj("HeroShadow", misc, typeof(FixedFollow)).GetComponent<FixedFollow>().targ = hero;
        Obj("StarMount", misc, typeof(starMount));
        UnicornTrail trail = Obj("UnicornTrail", hero, typeof(UnicornTrail)).GetComponent<UnicornTrail>();
        trail.target = hero;
        trail.followRate = trail.turnRate = 0.05f;
        trail.turnTarget = hero;
        Obj("UnicornStaticTrail", hero, typeof(UnicornStaticTrail)).GetComponent<UnicornStaticTrail>().target = hero;
        CharacterParts tail = Obj("Tail", hero, typeof(CharacterParts)).GetComponent<CharacterParts>();
        tail.target = hero;
        tail.followRate = tail.turnRate = 0.05f;
        tail.turnTarget = hero;
        Obj("GuideArrow", hero, typeof(GuideArrow));

        PreviewItems preview = Obj("PreviewItems", ui, typeof(PreviewItems)).GetComponent<PreviewItems>();
        preview.range = 2f;
        preview.speed = 1f;
        Obj("ScreenshotTool", misc, typeof(ScreenshotTool));
        Obj("Capture", misc, typeof(CaptureScript));
    }

    static GameObject Localized(string name, GameObject parent, string key)
    {
        GameObject go = Thing(name, parent);
        go.AddComponent<LocalizedText>().key = key;
        return go;
    }

    /// <summary>A lighting tool slider: the child slider's changes go to the handler the scene used.</summary>
    static void Lighting(string name, GameObject parent, Camera cam, float max, System.Action<slidertemp> set)
    {
        slidertemp tool = Obj(name + "Tool", parent, typeof(slidertemp)).GetComponent<slidertemp>();
        tool.cam = cam;
        Thing(name + "Value", tool.gameObject);
        Slider slider = Obj(name + "Slider", tool.gameObject, typeof(Slider)).GetComponent<Slider>();
        slider.maxValue = max;
        slider.onValueChanged.AddListener(v => set(tool));
    }

    /// <summary>A bonus poop prefab that turns solid under its tag after a moment.</summary>
    static GameObject BonusPoop(string name, string tag)
    {
        GameObject poop = Prefab(name, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(goldPoop));
        poop.GetComponent<goldPoop>().tagName = tag;
        poop.GetComponent<Rigidbody2D>().gravityScale = 0f;
        return poop;
    }

    static Bralarel_AudioFile[] Clips(params string[] names)
    {
        return System.Array.ConvertAll(names, n => new Bralarel_AudioFile { ClipName = n, AudioFile = new AudioClip { name = n } });
    }

    static PooledObject Pooled(PoolObjectTypes type, int count, string name, string tag, params System.Type[] types)
    {
        GameObject prefab = Prefab(name, types);
        CircleCollider2D round = prefab.GetComponent<CircleCollider2D>();
        if (round != null) round.radius = 4f;
        prefab.tag = tag;
        return new PooledObject { ObjectType = type, NumberToSpawn = count, PrefabToSpawn = prefab };
    }
}
