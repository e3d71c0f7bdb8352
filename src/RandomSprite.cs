using UnityEngine;

public class RandomSprite : MonoBehaviour {

  public Sprite[] sprites;
  public SpriteRenderer imageHold;
	// Use this for initialization
	void Start () {

    // Needs at least one sprite; an empty array throws here.
    imageHold.sprite = sprites[Random.Range(0, sprites.Length)];

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
