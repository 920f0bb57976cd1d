/*
 * Toggles sound effects on tap. Every AudioSource under the Sound object is disabled or enabled
 * together, SoundManager.sound is flipped and the choice is saved as Sound 0 or 1. The soundOff
 * overlay shows while sound is off.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour
{
	private bool pressed;
	public GameObject soundOff;
	Component[] sounds;

	void Awake()
	{
		if(!SoundManager.sound)
		{
			soundOff.GetComponent<SpriteRenderer>().enabled = true;
		}
		else if(SoundManager.sound)
		{
			soundOff.GetComponent<SpriteRenderer>().enabled = false;
		}
	}
	void Start()
	{
		// GetComponentsInChildren includes Sound's own sources as well as its children's. The list
		// is taken once, so sources added later aren't toggled.
		sounds = GameObject.Find ("Sound").GetComponentsInChildren<AudioSource> ();
	}
	void OnMouseDown()
	{
		pressed = true;
		transform.localScale = new Vector3(0.9f, 0.9f, 0);
		if(SoundManager.sound)
			SoundManager.buttonSound.audio.Play();
	}
	void OnMouseExit()
	{
		pressed = false;
		transform.localScale = new Vector3(1f, 1f, 0);

	}
	void OnMouseUp()
	{
		if(pressed)
		{
			pressed = false;
			transform.localScale = new Vector3(1f, 1f, 0);
			
			if(SoundManager.sound)
			{
				soundOff.GetComponent<SpriteRenderer>().enabled = true;
				foreach(Component sound in sounds)
				{
					sound.audio.enabled = false;
				}
				SoundManager.sound = !SoundManager.sound;
				PlayerPrefs.SetInt("Sound", 0);
			}
			else
			{
				soundOff.GetComponent<SpriteRenderer>().enabled = false;
				foreach(Component sound in sounds)
				{
					sound.audio.enabled = true;
				}
				SoundManager.sound = !SoundManager.sound;
				PlayerPrefs.SetInt("Sound", 1);
			}

		}
	}
}
