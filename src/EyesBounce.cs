/*
 * Gives the object a random starting z rotation of a whole number of degrees from 0 to 359.
 */
using UnityEngine;

public class EyesBounce : MonoBehaviour
{
	public Rigidbody2D rig;

	private void Start()
	{
		transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, Random.Range(0, 360));
	}
}
