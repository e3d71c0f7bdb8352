/*
 * Handles a pooled poop that appears harmless, as a trigger tagged inertGas, and turns into a
 * solid collider tagged poop 0.45 seconds after enabling. On disable it resets that state and
 * returns itself to the pool.
 */
using UnityEngine;

public class driftPoop : MonoBehaviour
{
	public Collider2D col;

	private Rigidbody2D rig;

	public GameObject stuck;

	public Animator anim;

	private void Start()
	{
		rig = GetComponent<Rigidbody2D>();
		gameObject.tag = "inertGas";
		col.isTrigger = true;
	}

	private void OnEnable()
	{
		anim.Play("Grow");
		Invoke("Danger", 0.45f);
	}

	private void Danger()
	{
		gameObject.tag = "poop";
		col.isTrigger = false;
	}

	public void Impacted()
	{
		stuck.SetActive(true);
		rig.AddTorque(25f, ForceMode2D.Impulse);
	}

	private void OnDisable()
	{
		// Cancels a pending Danger so a reused object doesn't turn solid before its grow
		// animation.
		CancelInvoke();
		gameObject.tag = "inertGas";
		col.isTrigger = true;
		Basic_OBJ_Pool.Instance.returnObject(PoolObjectTypes.PoopDrift, gameObject);
	}
}
