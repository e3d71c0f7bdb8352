using UnityEngine;

public class EyesBounce : MonoBehaviour
{
	public Rigidbody2D rig;

	private void Start()
	{
		// A random starting spin so each instance looks different.
		base.transform.rotation = Quaternion.Euler(base.transform.eulerAngles.x, base.transform.eulerAngles.y, Random.Range(0, 360));
	}
}
