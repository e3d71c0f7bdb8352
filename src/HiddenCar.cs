using UnityEngine;

public class HiddenCar : MonoBehaviour
{
	public Rigidbody2D rig;
	bool gone;
	void Start()
	{ 
		rig.isKinematic = true;
		// Checks the score every 10 seconds instead of every frame.
		InvokeRepeating("GoCheck", 10, 10);
	}


	// Update is called once per frame
	void Update()
	{
		if (gone)
		{
			// Shrinks by 0.1 of the remaining scale per second, approaching zero without ever
			// reaching it exactly.
			transform.localScale = Vector3.Lerp(transform.localScale, Vector3.zero, Time.deltaTime * 0.1f);
		}
	}
	void GoCheck()
	{
		// Checks to see if the player had had a high enough score.
		if (ScoreBoard.Instance.Score > 500)
		{
			rig.isKinematic = false;
			gone = true;
			// Detached so the launch impulse and shrinking are not carried along by the old
			// parent.
			this.transform.parent = null;
			rig.AddForce(-transform.right * 5, ForceMode2D.Impulse);
			// Runs only once; later checks are cancelled after launch.
			CancelInvoke();
		}
	}
}
