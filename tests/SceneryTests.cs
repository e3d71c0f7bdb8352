/*
 * Checks scene dressing and menu extras. It covers the background sliding on a world warp, the
 * chosen galaxy's name and the backdrop's craving sprite, and the transition screen's sorting
 * order and chime on restart. It also covers the viking's animator triggers, the bobbing icon,
 * numbered screenshots, the fuds speech bubble and the lighting temperature slider.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneryTests
{
    [Fact]
    public void AWorldWarpSlidesTheBackgroundOnToTheNext()
    {
        StartTests.StartRound();
        MeshRenderer[] backgrounds = Object.FindObjectOfType<BGChanger>().meshes;
        // The third background starts inactive, which fixes the starting layout before the warp.
        Assert.False(backgrounds[2].gameObject.activeSelf);

        // One point past the first warp threshold crosses it: a threshold of 500, for example, is
        // passed with 501.
        ScoreBoard.Instance.AddPointsToScore(ScoreBoard.Instance.warpAmounts[0] + 1, FoodTypes.Apple);
        Loop.Run(1f);

        // The old background must be flagged as discarded and detached from its parent, while the
        // next one becomes active.
        Assert.True(backgrounds[0].GetComponent<BGSlider>().discarded);
        Assert.Null(backgrounds[0].transform.parent);
        Assert.True(backgrounds[1].gameObject.activeSelf);
    }

    [Fact]
    public void TheChosenGalaxyNamesTheRoundAndItsBackdropShowsTheCravedFood()
    {
        StartTests.StartRound();
        GalaxyChooser chooser = Object.FindObjectOfType<GalaxyChooser>();
        Assert.Equal(chooser.introName, GameObject.Find("Popup0").GetComponent<Text>().text);
        // The intro name must be one of the localization keys that follow the first ten, taking
        // one key per galaxy.
        Assert.Contains(chooser.introName, LocalizationManager.Instance.keys.Skip(10).Take(chooser.galaxies.Length));

        SceneryCraving backdrop = Object.FindObjectOfType<SceneryCraving>();
        // Swapping to index 3 must show craving food 3. Swapping back only needs to restore some
        // planet sprite, not a particular one.
        chooser.Swap(3);
        Loop.Run(1f);
        Assert.Same(backdrop.foods[3], backdrop.mainSprite.sprite);
        chooser.SwapBack();
        Loop.Run(1f);

        Assert.Contains(backdrop.mainSprite.sprite, backdrop.planets);
    }

    [Fact]
    public void TheTransitionChimesAndCoversTheSceneOnARestart()
    {
        StartTests.StartGame();
        TranstitionReset screen = Object.FindObjectOfType<TranstitionReset>();
        // Sorting order is 5 at rest and must rise to 15 on restart so that the screen draws over
        // the scene.
        Assert.Equal(5, screen.canvas.sortingOrder);

        Core.Instance.Restart();
        Loop.Run(0.1f);

        Assert.Equal(15, screen.canvas.sortingOrder);
        Assert.Contains(GameObject.Find("AudioManager").GetComponent<AudioSource>().oneShots, c => c.name == "Transition");
    }

    [Fact]
    public void TheVikingPicksItsNextMoveAtTheEndOfEachClip()
    {
        StartTests.StartGame();

        Loop.Run(5f);

        Assert.Contains(GameObject.Find("Viking").GetComponent<Animator>().played, s => s.StartsWith("trigger:"));
    }

    [Fact]
    public void TheTransitionIconKeepsBobbingAfterAReset()
    {
        StartTests.StartGame();
        // The icon's own Start and the transition screen's Start have both reset it.
        Bobbing icon = GameObject.Find("IconHolder").GetComponent<Bobbing>();
        Loop.Run(0.25f);
        // Range is read after 0.25 s and again one speed period later, and the bob must have
        // flipped its sign exactly.
        float before = icon.range;

        Loop.Run(icon.speed);

        Assert.Equal(-before, icon.range);
    }

    [Fact]
    public void TheScreenshotKeyWritesTheNextNumberedFile()
    {
        StartTests.StartGame();
        Program.Run("key", "T");
        Program.Run("key", "T");

        // The second press must write Shot2, and the stored counter must end at 2.
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Shot2.png")));
        Assert.Equal(2, PlayerPrefs.GetInt("ShotNum"));
    }

    [Fact]
    public void TheFudsBubbleShowsALine()
    {
        StartTests.StartGame();
        fuds talker = Object.FindObjectOfType<fuds>();

        talker.Speak();

        Assert.NotEqual("", talker.speechText.text);
    }

    [Fact]
    public void TheLightingSlidersSetTheCameraLighting()
    {
        StartTests.StartGame();

        // The slide command names the slider and its value. Both the camera's temperature and the
        // value label must follow it.
        Program.Run("slide", "TemperatureSlider 3000");

        Assert.Equal(3000f, Camera.main.GetComponent<LightingTemperatureControl>().temperature);
        Assert.Equal("3000", GameObject.Find("TemperatureValue").GetComponent<Text>().text);
    }
}
