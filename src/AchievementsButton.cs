/*
 * Opens the platform achievements screen from a tap released over the button. A press shrinks the
 * button and plays the click sound, and leaving restores it. A release first authenticates the
 * local user and shows the screen only if that succeeds.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms;

public class AchievementsButton : MonoBehaviour
{
	private bool pressed;
	private float time;
	private float timeUntilActive = 1.7f;
	private GameCenterPlatform gc;
	// Use this for initialization
	void Start()
	{
		pressed = false;
		time = 0;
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
		// A tap counts only 1.7 s after the last accepted one; time starts at 0, so the first tap
		// needs Time.time above 1.7.
		if(pressed && Time.time-time>timeUntilActive)
		{
			time = Time.time;
			pressed = false;
			transform.localScale = new Vector3(1f, 1f, 0);
			Social.Active.localUser.Authenticate ((bool success) => {
				if(success)
				{
					GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI();
				}
			});
		}
		else
		{
			transform.localScale = new Vector3(1f, 1f, 0);
		}
	}
}
