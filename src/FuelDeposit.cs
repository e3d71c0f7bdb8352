/*
 * Reports itself to the GameRules object when it starts, then reports again and destroys itself
 * when collected.
 */
using UnityEngine;

public class FuelDeposit : MonoBehaviour
{
	private GameObject gameRules;

	private void Start()
	{
		gameRules = GameObject.Find("GameRules");
		gameRules.SendMessage("FoodCount");
	}

	public void Collect()
	{
		gameRules.SendMessage("FoodEaten");
		Destroy(gameObject);
	}
}
