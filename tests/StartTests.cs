using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    /// <summary>Loads the logo scene through the start's builders and plays into Drift's title.</summary>
    public static Hero StartGame(bool fresh = true)
    {
        if (fresh) Engine.Fresh();
        else Engine.Relaunch();
        Scenes.Register();
        SceneManager.LoadScene(Scenes.Logo);
        Loop.Run(0.2f);
        Program.Run("click", "PlayButton");
        Loop.Run(Scenes.AnimaticLength + 0.5f);
        return GameObject.Find("Hero").GetComponent<Hero>();
    }

    /// <summary>Starts the game and presses the start button; the first launch is under way.</summary>
    public static Hero StartRound(bool free = false)
    {
        Scenes.Free = free;
        Hero hero = StartGame();
        Scenes.Free = false;
        Begin();
        return hero;
    }

    /// <summary>Presses the start button; the intro flies through the first tutorial, which the player steps through.</summary>
    public static void Begin()
    {
        Program.Run("click", "FakeStartButton");
        Loop.Run(4f);
        Program.Run("click", "TutorialNextButton");
        Loop.Run(2f);
    }

    /// <summary>The player's aim: stops the spin and turns the hero to face the nearest food.</summary>
    static void AimAtFood(Hero hero)
    {
        Vector3 p = hero.transform.position;
        PlanetGenerator food = Object.FindObjectsOfType<PlanetGenerator>().OrderBy(f => Vector3.Distance(f.transform.position, p)).First();
        hero.GetComponent<Rigidbody2D>().angularVelocity = 0f;
        hero.transform.up = food.transform.position - p;
    }

    [Fact]
    public void ATapAsDriftOpensWaitsForTheTransitionAndASkipLoadsOnce()
    {
        Engine.Fresh();
        Scenes.Register();
        SceneManager.LoadScene(Scenes.Logo);
        Loop.Run(0.2f);
        StringWriter log = new StringWriter();
        TextWriter stderr = System.Console.Error;
        System.Console.SetError(log);
        try
        {
            Program.Run("click", "PlayButton");
            Program.Run("click", "SkipButton");
            Program.Run("click", "FakeStartButton");
            Assert.Equal(0, PlayerPrefs.GetInt("plays"));
            Loop.Run(Scenes.AnimaticLength);
            Program.Run("click", "FakeStartButton");
            Loop.Run(1f);
        }
        finally { System.Console.SetError(stderr); }

        Assert.Equal(1, PlayerPrefs.GetInt("plays"));
        Assert.DoesNotContain("no receiver", log.ToString());
    }

    [Fact]
    public void TheStartGoesFromTheLogoToDriftAndALaunchedHeroEatsFood()
    {
        Hero hero = StartRound();
        Assert.Equal(Scenes.Drift, SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("FakeStartButton"));

        for (int tries = 0; tries < 5 && ScoreBoard.Instance.Score == 0; tries++)
        {
            AimAtFood(hero);
            Program.Run("hold", "0.05");
            Loop.Run(2f);
        }

        Assert.True(ScoreBoard.Instance.Score > 0);
        Assert.Equal(ScoreBoard.Instance.Score.ToString(), ScoreBoard.Instance.ScoreText.text);
        // The intro clip's sound, and the whoosh of the food flown past.
        Assert.Contains(GameObject.Find("AudioManager").GetComponent<AudioSource>().oneShots, c => c.name == "Gliss");
        Assert.Contains(GameObject.Find("WhooshPlayer").GetComponent<AudioSource>().oneShots, c => c.name == "Whoosh");
    }
}
