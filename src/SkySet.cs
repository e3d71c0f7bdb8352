using UnityEngine;

/// <summary>
/// Scene set: applies the skybox and relays craving start and end to every scenery element.
/// </summary>
public class SkySet : MonoBehaviour {

	public Material sky;
	public SceneryCraving[] elements;
	public int[] foodRange;
	public string[] galaxyNames;
	public string galaxyName;
	public int[] galaxyNameKey;
	public int skinID;
	public Material skin;

	public int nameInt;

	void Start ()
	{
		RenderSettings.skybox = sky;
		
	}

    void Awake()
    {
        //very particular. uses one less than because currentID is zero. also uses base one because it doesnt effect string literal.
        galaxyName = LocalizationManager.Instance.keys[nameInt - 1];
    }

	public void CravingSwap (int i)
	{
		foreach (SceneryCraving elem in elements) {
			elem.Crave (i);
			
		}
	}

	public void CravingDone () {
		foreach (SceneryCraving elem in elements)
		{
			elem.CraveDone();
		}

	}
}
