/*
 * Builds the trail picker from TrailEntries. Start creates one TrailItem per entry under the child
 * that holds the ContentSizeFitter, marks the first as selected, and moves the menu under
 * ParentAfterStart. Selecting an unlocked item moves the highlight and gives the player's Hero a
 * newly spawned trail, with FallbackTrail used when an entry has no prefab.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
[System.Serializable]
public class TrailObject
{
    /// <summary>
    /// the prefab that is used to spawn this trail when selected by the player
    /// </summary>
    public GameObject TrailPrefabToSpawn;
    /// <summary>
    /// is this trail started unlocked?
    /// </summary>
    public bool UnlockedAtStart;
    /// <summary>
    /// the name of the trail for the trail to know what trail is what
    /// </summary>
    public string NameOfTrail = "Trail";
    /// <summary>
    /// the icon to show when this unlockable trail is being displayed in the menu
    /// </summary>
    public Sprite Icon;
}

public class TrailMenu : MonoBehaviour {

    Animator animator;
    [Header("Set for the Trails!!!")]
    public TrailObject[] TrailEntries;
    public GameObject FallbackTrail;

    [Space(10)]
    [Header("Icons for the Trail Icon")]
    public Sprite SelectionIcon;
    public Sprite LockIcon;

    public GameObject TrailPrefab;
    public GameObject ParentAfterStart;
	public static List<string> lockedTrails = new List<string>();

    int CurrentSelectedTrailIndex;

    GameObject trailHolder;

    TrailItem[] trails;

    float TrailIconScale = 2;
	void Start(){
        animator = GetComponent<Animator>();
        // The first ContentSizeFitter found on this object or its children marks the container the
        // items go into.
        trailHolder = GetComponentInChildren<ContentSizeFitter>().gameObject;
		lockedTrails = new List<string> ();

        LoadTrailsIntoMenu();
        // Passing true keeps the menu's world position, rotation and scale when it moves to its
        // new parent.
        transform.SetParent(ParentAfterStart.transform, true);
        
	}

	void LoadTrailsIntoMenu ()
	{
        trails = new TrailItem[TrailEntries.Length];
        for (int i = 0; i < TrailEntries.Length; i++)
		{
            trails[i] = Instantiate(TrailPrefab).GetComponent<TrailItem>();
            trails[i].InitMe(LockIcon, SelectionIcon, TrailEntries[i].Icon, this, i, TrailEntries[i].UnlockedAtStart);
            trails[i].gameObject.transform.SetParent(trailHolder.transform);
        }

        // Matches CurrentSelectedTrailIndex starting at 0; this needs at least one entry.
        trails[0].SelectMe();
    }

    public void SelectTrail(int trailIndex)
    {
        // Item and entry indices match because of the loop above, so the old highlight is cleared
        // by index.
        trails[CurrentSelectedTrailIndex].DeselectMe();
        CurrentSelectedTrailIndex = trailIndex;
        trails[CurrentSelectedTrailIndex].SelectMe();
        // Each selection spawns a new trail object, and that prefab must carry a TrailControl.
        Core.Instance.Player.GetComponent<Hero>().SetTrail(GetTrail().GetComponent<TrailControl>());
    }

    public GameObject GetTrail()
    {
        if (TrailEntries[CurrentSelectedTrailIndex].TrailPrefabToSpawn != null) 
		{
            return Instantiate(TrailEntries[CurrentSelectedTrailIndex].TrailPrefabToSpawn);
        }
        else
        {
            Debug.Log("There was no trail prefab setup for " + TrailEntries[CurrentSelectedTrailIndex].NameOfTrail + " falling back to the fallback prefab");
            return Instantiate(FallbackTrail);
        }
    }

    public void DestroyMe()
    {
        Destroy(gameObject);
    }

    public Sprite GetTrailIcon(string trailName)
    {
        // Returns the icon of the first entry whose name matches, or null if none does.
        for(int i = 0; i < TrailEntries.Length; i++)
        {
            if(TrailEntries[i].NameOfTrail == trailName)
            {
                return TrailEntries[i].Icon;
            }
        }
        return null;
    }
}
