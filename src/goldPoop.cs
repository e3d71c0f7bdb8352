/*
 * Each enable starts as a harmless trigger tagged "inertGas", and 0.45 s later switches to tagName
 * with a solid collider. OnDisable cancels a pending switch and restores the inert state.
 */
using UnityEngine;

public class goldPoop : MonoBehaviour
{
	public Collider2D col;
	private Rigidbody2D rig;
	public GameObject burst;
	public string tagName;
	// Use this for initialization
	void Start()
	{
		rig = this.gameObject.GetComponent<Rigidbody2D>();
		this.gameObject.tag = "inertGas";
		col.isTrigger = true;
	}
	void OnEnable()
	{
		Invoke("Danger", 0.45f);

	}
	void Danger()
	{
		this.gameObject.tag = tagName;
		col.isTrigger = false;
	}
	public void Impacted()
	{
	}
	void OnDisable()
	{
		CancelInvoke();
		this.gameObject.tag = "inertGas";
		col.isTrigger = true;
	}
}
