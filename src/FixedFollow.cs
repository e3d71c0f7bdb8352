/*
 * Copies the target's position and rotation every physics step.
 */
using UnityEngine;

public class FixedFollow : MonoBehaviour
{
	public GameObject targ;

	private void FixedUpdate()
	{
		transform.position = targ.transform.position;
		transform.rotation = targ.transform.rotation;
	}
}
