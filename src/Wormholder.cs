/*
 * When enabled, it reactivates and reskins every child, moves itself to a random "bounce"-tagged
 * position and zeroes the nodes' local positions. When disabled, it deactivates its children and
 * zeroes the nodes again.
 */
using UnityEngine;

public class Wormholder : MonoBehaviour {

  public GameObject[] nodes;
  GameObject[] corners;

	// Use this for initialization
	void Awake () {
    // Gathered in Awake, which runs before OnEnable, so the array exists when OnEnable picks a
    // corner.
    corners = GameObject.FindGameObjectsWithTag("bounce");
  }
	
	// Update is called once per frame
	void Update () {
		
	}

  private void OnEnable()
  {
    foreach (Transform child in transform)
    {
      child.gameObject.SetActive(true);
      child.gameObject.SendMessage("SkinUpdate", SendMessageOptions.DontRequireReceiver);
    }
    transform.position = corners[Random.Range(0,corners.Length)].transform.position;

    foreach (var node in nodes)
    {
      node.transform.localPosition = Vector2.zero;
    }
  }

  private void OnDisable()
  {
    
    foreach (Transform child in transform)
    {
      child.gameObject.SetActive(false);
    }

    foreach (var node in nodes)
    {
      node.transform.localPosition = Vector2.zero;
    }
  }
}
