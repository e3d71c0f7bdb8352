/*
 * Reveals the notches one at a time while enabled: a repeating GuideOut shows the next notch until
 * all are shown, then cancels itself. OnDisable stops the timer, zeroes both counters and hides
 * every notch, so each enable starts from none.
 */
using UnityEngine;

public class GuideArrow : MonoBehaviour
{
	public SpriteRenderer[] notches;
	private int notchCount;
	private int dangerCount;
    void Start()
	{
		foreach (SpriteRenderer notch in notches)
		{
			notch.gameObject.SetActive(false);
		}
    }

    void Update()
    {
        
    }
	void OnEnable()
	{
		// With 5 notches, all are visible after 0.03 + 4 × 0.05 = 0.23 s.
		InvokeRepeating("GuideOut", 0.03f, 0.05f);
	}
	void GuideOut()
	{
		if(notchCount < notches.Length)
		{
			notches[notchCount].gameObject.SetActive(true);
			notchCount++;
		}
		else
		{
			CancelInvoke();
		}
	}
	void OnDisable()
	{
		CancelInvoke();
		notchCount = 0;
		dangerCount = 0;
		foreach (SpriteRenderer notch in notches)
		{
			notch.gameObject.SetActive(false);
		}
	}
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.tag == "spoiled")
		{
			dangerCount++;
			foreach (SpriteRenderer notch in notches)
			{
			}
		}
	}
		void OnTriggerExit2D(Collider2D coll)
	{
		if(coll.gameObject.tag == "spoiled")
		{
			dangerCount--;
			if(dangerCount <= 0)
			{
				foreach (SpriteRenderer notch in notches)
				{
				}
			}
		}
	}
}
