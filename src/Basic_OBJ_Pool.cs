/*
 * Keeps reusable GameObjects for each pool type in parallel inactive and active lists, indexed by
 * the integer value of PoolObjectTypes, so ListOfObjectsToPool must be ordered to match that enum.
 * One persistent instance survives scene loads. getObject moves an object from inactive to active
 * or makes a spare, returnObject moves it back, and each scene load deactivates the active
 * objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class PooledObject
{
  public GameObject PrefabToSpawn;
  public int NumberToSpawn;
  public PoolObjectTypes ObjectType;
}

public class Basic_OBJ_Pool : MonoBehaviour {

  public PooledObject[] ListOfObjectsToPool;
  public List<GameObject>[] inActiveList;
  public List<GameObject>[] activeList;
  public List<GameObject> foodList;
  Transform parentTransform;

  public static Basic_OBJ_Pool Instance;

  GameObject extrasParent;

	// Use this for initialization
	void Start () {
    // The first instance becomes the persistent singleton; any later one is destroyed at once and
    // skips the rest of setup.
    if (Instance == null)
    {
      Instance = this;
      DontDestroyOnLoad(gameObject);
      SceneManager.sceneLoaded += OnSceneLoaded;
    }
    else
    {
      DestroyImmediate(gameObject);
      return;
    }

    parentTransform = transform;
    extrasParent = new GameObject("New Spawns Parent");
    extrasParent.transform.parent = parentTransform;

    inActiveList = new List<GameObject>[ListOfObjectsToPool.Length];
    activeList = new List<GameObject>[ListOfObjectsToPool.Length];

    for (int i = 0; i < ListOfObjectsToPool.Length; i++)
    {
      inActiveList[i] = new List<GameObject>();
      activeList[i] = new List<GameObject>();

      var container = new GameObject(ListOfObjectsToPool[i].ObjectType.ToString());
      container.transform.parent = this.transform;

      for (int j = 0; j < ListOfObjectsToPool[i].NumberToSpawn; j++)
      {
        var obj = Instantiate(ListOfObjectsToPool[i].PrefabToSpawn);
        obj.name = ListOfObjectsToPool[i].ObjectType.ToString() + j;
        obj.SetActive(false);
        obj.transform.parent = container.transform;
      }
      if (ListOfObjectsToPool[i].ObjectType == PoolObjectTypes.Food)
      {
        // foodList refers to the same list object as the Food entry's inactive list, not a copy,
        // so it sees every later change to that list.
        foodList = inActiveList[i];
      }
    }
  }

  void OnSceneLoaded(Scene scene, LoadSceneMode mode)
  {
    List<GameObject>[] objectsToMove = new List<GameObject>[6];
    for (int i = 0; i < 6; i++)
    {
      // Deactivation runs over a copy, so changes to the active list during SetActive(false) don't
      // disturb the loop.
      objectsToMove[i] = new List<GameObject>(activeList[i]);

      for (int j = 0; j < objectsToMove[i].Count; j++)
      {
        objectsToMove[i][j].SetActive(false);
      }

      objectsToMove[i].Clear();
    }
  }

  public GameObject getObject(PoolObjectTypes objType)
  {
    var lookin = (int)objType;

    // Takes the oldest inactive object first; when none is left, a new copy is made under the
    // spares parent and added straight to the active list.
    if (inActiveList[lookin].Count > 0)
    {
      GameObject temp = inActiveList[lookin][0];
      inActiveList[lookin].RemoveAt(0);
      activeList[lookin].Add(temp);
      temp.SetActive(true);
      return temp;
    }
    else
    {
      
      var t = Instantiate(ListOfObjectsToPool[lookin].PrefabToSpawn);
      t.transform.parent = extrasParent.transform;
      activeList[lookin].Add(t);
      Debug.Log("Had to make a new" + t.name);
      return t;
    }
  }

  public void returnObject(PoolObjectTypes objType, GameObject obj)
  {
    var lookin = (int)objType;
    // Only list membership changes here; deactivating the object is left to the caller.
    inActiveList[lookin].Add(obj);
    activeList[lookin].Remove(obj);
  }

  private void OnDestroy()
  {
    if (Instance != null)
    {
      return;
    }
    for (int i = 0; i < ListOfObjectsToPool.Length; i++)
    {
      inActiveList[i].Clear();
      activeList[i].Clear();
    }
  }

  public List<GameObject> getActiveList(PoolObjectTypes objType)
  {
    return activeList[(int)objType];
  }
}
