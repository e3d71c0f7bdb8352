/*
 * Re-randomizes a transition screen: restarts every Bobbing icon, gives each planet image a random
 * sprite and rotation, and picks a random background colour. It also plays the transition sounds
 * and moves the canvas above or below others through its sorting order.
 */
using UnityEngine;
using UnityEngine.UI;

public class TranstitionReset : MonoBehaviour {

  public Bobbing[] icons;
  public Color[] bgs;
  public Canvas canvas;
  public Image bg;
  public Image[] planets;
  public Sprite[] planetSprites;
  
    // Use this for initialization
    void Start() {

        Reset();
    }

    public void Reset()
    {
        foreach (Bobbing ob in icons)
        {
            ob.Reset();
        }

        foreach (Image im in planets)
        {
            im.sprite = planetSprites[Random.Range(0, planetSprites.Length)];
            // Integer range, so the angle is a whole number from 0 to 359.
            im.rectTransform.rotation = Quaternion.Euler(0, 0, Random.Range(0, 360));
        }

        bg.color =  bgs[Random.Range(0, bgs.Length)];
    }

  public void Chime()
  {

    Bralarel_AudioManager.PlaySoundClip("Transition");

  }

  public void ChimeOut()
  {

    Bralarel_AudioManager.PlaySoundClip("TransitionOut");

  }

    void Update()
    {
    }

  public void CanvasMoveToTop()
  {

    canvas.sortingOrder = 15;
  }

  public void CanvasMoveToBottom()
  {

    canvas.sortingOrder = 5;

  }



}
