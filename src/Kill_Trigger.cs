using UnityEngine;

//This is the thing that make stuff go away when its too far away.

public class Kill_Trigger : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D obj)
	{
		// Sleeping monsters are told they are too far instead of being disabled, so they can
		// reposition.
		if (obj.gameObject.tag != "sleepmonster")
		{
			obj.gameObject.SetActive(false);
		}
		else
		{
			obj.gameObject.SendMessage("TooFar");
		}
	}
	}
