/*
 * Each frame, it copies targ's world position and rotation so this object moves with it.
 */
using UnityEngine;

public class SweeperFollow : MonoBehaviour {


	public GameObject targ;

	void Update ()
	{
		this.transform.position = targ.transform.position;
		this.transform.rotation = targ.transform.rotation;
	}

	void OnDisable ()
	{

	}
}
