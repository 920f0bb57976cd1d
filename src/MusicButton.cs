/*
 * Toggles the theme music on tap. It shows the musicOff overlay while music is off, disables or
 * re-enables the ThemeSound audio source, flips SoundManager.music and saves the choice as Music 0
 * or 1.
 */
using UnityEngine;

public class MusicButton : MonoBehaviour
{
	private bool pressed;
	public GameObject musicOff;
	void Awake()
	{
		if(!SoundManager.music)
		{
			musicOff.GetComponent<SpriteRenderer>().enabled = true;
		}
		else if(SoundManager.music)
		{
			musicOff.GetComponent<SpriteRenderer>().enabled = false;
		}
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
			
			if(SoundManager.music)
			{
				musicOff.GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("ThemeSound").audio.enabled = false;
				SoundManager.music = false;
				PlayerPrefs.SetInt("Music", 0);
			}
			else if(!SoundManager.music)
			{
				musicOff.GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("ThemeSound").audio.enabled = true;
				// Turning the music back on also calls Play on SoundManager.themeSound after the
				// source is re-enabled.
				SoundManager.themeSound.audio.Play();
				SoundManager.music = true;
				PlayerPrefs.SetInt("Music", 1);
			}

		}
	}
}
