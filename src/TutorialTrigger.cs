/*
 * Starts the Init_One tutorial once, when an object tagged rocket first enters this trigger.
 */
using UnityEngine;

public class TutorialTrigger : MonoBehaviour {

  bool started;

  void OnTriggerEnter2D(Collider2D col)
  {
    if (col.gameObject.tag == "rocket" && !started)
    {
      started = true;
      TutorialHandler.Instance.StartTutorial(Tutorials.Init_One);
    }

  }
}
