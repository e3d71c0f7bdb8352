/*
 * Places a pooled group of ice chunks. Reset shuffles the position slots in place, then moves
 * chunk i to slot i and resets and reskins it, so positions needs at least as many entries as
 * chunks. Disabling hands the group back to the pool.
 */
using UnityEngine;

public class IceControl : MonoBehaviour
{
    public Ice[] chunks;
	public GameObject[] positions;
	GameObject hero;
    void Start()
    {
		hero = GameObject.Find("Hero");
		Reset();
    }

	void FixedUpdate()
	{
		// Past 250 units from the hero the group disables itself and returns to the pool.
		if(Vector2.Distance(this.transform.position, hero.transform.position) > 250)
		{
			this.gameObject.SetActive(false);
		}
	}

	void Reset()
	{
		for (int i = 0; i < positions.Length; i++)
		{
			GameObject temp = positions[i];
			// The integer range runs from i to Length-1, so a slot may swap with itself; this is a
			// Fisher–Yates shuffle.
			int rndIndex = Random.Range(i, positions.Length);
			positions[i] = positions[rndIndex];
			positions[rndIndex] = temp;
		}

		for (int i = 0; i < chunks.Length; i++)
		{
			chunks[i].gameObject.transform.position = positions[i].transform.position;
			chunks[i].IceReset();
			chunks[i].SkinUpdate();
		}
	}
	private void OnDisable()
	{
		Basic_OBJ_Pool.Instance.returnObject(PoolObjectTypes.Ice, this.gameObject);
	}
}
