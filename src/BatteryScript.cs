/*
 * Holds the battery indicator's level, which IncreaseBatteryLevel raises by each amount given.
 */
using UnityEngine;

public class BatteryScript : MonoBehaviour
{
	public int level;

	public void IncreaseBatteryLevel(int amount)
	{
		level += amount;
	}
}
