/*
 * Hides every object in elems and then shows exactly one, chosen at random, both at start and
 * whenever Reset is called.
 */
using UnityEngine;

public class BG_ElementControls : MonoBehaviour {
  public GameObject[] elems;
  public int elemVal;
  int n;

	// Use this for initialization
	void Start () {
    Reset();
	}

  public void Reset()
  {
    foreach (GameObject element in elems)
    {
      element.SetActive(false);
    }

    n = Random.Range(0, elems.Length);
    elems[n].SetActive(true);
    elems[n].SendMessage("VisCheck");
  }

  public void Clear()
  {
  }
}
