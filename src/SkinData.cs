using UnityEngine;



/// <summary>
/// Serializable so that skins can be edited as Inspector list entries.
/// </summary>
[System.Serializable]
public class Skin
{
	public StatTypes statType;
	public string skinName;
	public Material mat;
	public float voicePitch;
	public float dollarCost;
	public int coinCost;
	public bool exclusive;
	public bool packOnly;
	public SkinnedMeshRenderer[] exempts;
	public GameObject trail;
	public Color planetColor;

	//stuff for achievment unlocking
	public bool statUnlock;
	public int statGoal;

	//name connection for achievements
	public int nameID; //1 = farmer, 2 = chef, 3 = gollum, 4 = mystic, 5 = pirate, 6 = fairy, 7 = bfg, 
					   //9 = zombie, 10 = rasta, 11 = dragon, 12 = pumpkin, 13 = mage, 14 = pilot, 15 = poker
					   //19 = unicorn, 20 = pyro, 21 = criminal, 22 = ghost, 23 = student, 24 = Bowser
					   // 25 = dark One, 27 = Teddy, 31 = robostar, 35 = Lucha, 38 = Pope
					   // 45 = Teleporter, 48 = Hologram, 57 = voodoo, 59 = torquemada,
					   // 66 = prince, 67 = draco, 68 = kitty
					   //71 - fisherman, 74 - 90s , 75 - gamer, 77 - berserker, 78 - egyptian, 80 - alien, 82 - traffic, 85 -tall, 89 - genie
					   //93 Beach Bum, 95 - evil robot, 96 - funk, 100 - alarm, 101 - knight, 105 - robosoul
	

	public GameObject customStars;
	public Color bgColor;
	public Sprite crateSprite;

	public Sprite astBasic;
	public Sprite astMonster;
	public Sprite astCrack;

	public Material wormHead;
	public Sprite wormButt;
	public Sprite wormAntenna;
	public Sprite[] wormA;
	public Sprite[] wormB;

    public Color astColor;
	public Color crateColor;
	public Sprite cubeSprite;
	public Color cubeColor;

	public StatTypes StatType
	{
		get { return statType; }
	}


}

/// <summary>
/// Has the same fields as Skin but no Serializable attribute, so Unity will not show or save it as
/// a field.
/// </summary>
public class ExclusiveSkins
{
    public StatTypes statType;
    public string skinName;
    public Material mat;
    public float voicePitch;
    public float dollarCost;
    public int coinCost;
    public bool exclusive;
    public bool packOnly;
    public SkinnedMeshRenderer[] exempts;
    public GameObject trail;
    public Color planetColor;

    //stuff for achievment unlocking
    public bool statUnlock;
    public int statGoal;

    //name connection for achievements
    public int nameID; //1 = farmer, 2 = chef, 3 = gollum, 4 = mystic, 5 = pirate, 6 = fairy, 7 = bfg, 
                       //9 = zombie, 10 = rasta, 11 = dragon, 12 = pumpkin, 13 = mage, 14 = pilot, 15 = poker
                       //19 = unicorn, 20 = pyro, 21 = criminal, 22 = ghost, 23 = student, 24 = Bowser
                       // 25 = dark One, 27 = Teddy, 31 = robostar, 35 = Lucha, 38 = Pope
                       // 45 = Teleporter, 48 = Hologram, 57 = voodoo, 59 = torquemada,
                       // 66 = prince, 67 = draco, 68 = kitty
                       //71 - fisherman, 74 - 90s , 75 - gamer, 77 - berserker, 78 - egyptian, 80 - alien, 82 - traffic, 85 -tall, 89 - genie

    public GameObject customStars;
    public Color bgColor;
    public Sprite crateSprite;

    public Sprite astBasic;
    public Sprite astMonster;
    public Sprite astCrack;

    public Material wormHead;
    public Sprite wormButt;
    public Sprite wormAntenna;
    public Sprite[] wormA;
    public Sprite[] wormB;

    public Color astColor;
    public Color crateColor;
    public Sprite cubeSprite;
    public Color cubeColor;

    public StatTypes StatType
    {
        get { return statType; }
    }

}
