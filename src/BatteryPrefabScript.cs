/*
 * When the player enters its trigger, adds amount to the on-screen battery indicator, counts the
 * pickup globally and plays its particle, collect animation and optional sound.
 */
using UnityEngine;

public class BatteryPrefabScript : MonoBehaviour
{
	public int amount;
	public GameObject batteryParticle;
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player")
		{
			batteryParticle.particleSystem.Play();
			GameObject.Find("BatteryIndicator").GetComponent<BatteryScript>().IncreaseBatteryLevel(amount);
			transform.Find("BatteryAnimationHolder").animation["BatteryCollectAnimation"].speed = 2.5f;
			transform.Find("BatteryAnimationHolder").animation.Play("BatteryCollectAnimation");
			GlobalVariables.batteriesCollected++;
			if(SoundManager.sound)
				SoundManager.batteryCollectSound.audio.Play();
		}
	}
}
