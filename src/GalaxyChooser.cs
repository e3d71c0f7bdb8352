/*
 * Activates one galaxy object at start, at random unless Core.Instance.free is set, in which case
 * index 0, and copies its SkySet food range and name into public fields. Start also caches every
 * object tagged "BGSprite" once. Dance, StopDance, Swap and SwapBack then play animator states on
 * that cached set, so they depend on Start having run. Swap also sends each sprite its food index
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class GalaxyChooser : MonoBehaviour
{
    public GameObject[] galaxies;
	private int chosenGalaxy;
	public SkySet galaxyInfo;
	public Vector2 foodRange;
	public int[] foods;
	public string introName;
	public GameObject[] spritesA;
	private SkinChanger skinControl;

	private static GalaxyChooser instance;
	public static GalaxyChooser Instance
    {
        get
        {
            return instance;
        }
    }

    void Start()
    {
		if (!Core.Instance.free)
		{
			// The integer overload excludes the maximum: with 3 galaxies this yields 0, 1 or 2.
			chosenGalaxy = Random.Range(0, galaxies.Length);
		}
		else
		{
			chosenGalaxy = 0;
		}
		galaxies[chosenGalaxy].SetActive(true);
		galaxyInfo = galaxies[chosenGalaxy].GetComponent<SkySet>();
		foods = galaxyInfo.foodRange;
		introName = galaxyInfo.galaxyName;
		spritesA = GameObject.FindGameObjectsWithTag("BGSprite");
    }
	public void Dance()
	{
		foreach (GameObject sprite in spritesA)
		{
			sprite.GetComponent<Animator>().Play("Dance");
		}
	}
	public void StopDance()
	{
		foreach (GameObject sprite in spritesA)
		{
			sprite.GetComponent<Animator>().Play("Idle");
		}
	}
    // Update is called once per frame
    void Update()
    {
        
    }
	public void Swap(int foodIndex)
	{
		foreach (GameObject sprite in spritesA)
		{
			sprite.SendMessage("FoodInt", foodIndex);
			sprite.GetComponent<Animator>().Play("Swap");
		}
	}
	public void SwapBack()
	{
		foreach (GameObject sprite in spritesA)
		{
			sprite.GetComponent<Animator>().Play("SwapBack");
		}
	}
}
