/*
 * Handles a pooled fire poop that plays its Go animation when enabled and returns itself to the
 * pool whenever it is disabled, including through Remove.
 */
using UnityEngine;

public class firePoop : MonoBehaviour
{
	public Animator anim;

	private void Start()
	{
	}

	private void OnEnable()
	{
		anim.Play("Go");
	}

	private void OnDisable()
	{
		Basic_OBJ_Pool.Instance.returnObject(PoolObjectTypes.FirePoop, gameObject);
	}

	private void Danger()
	{
	}

	private void OnDestroy()
	{
	}

	public void Impacted()
	{
	}

	public void Remove()
	{
		gameObject.SetActive(false);
	}
}
