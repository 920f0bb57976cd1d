/*
 * Opens the platform leaderboard for a fixed leaderboard id from a tap released over the button,
 * after authenticating the local user; a failed authentication shows nothing.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms;

public class LeaderBoardButton : MonoBehaviour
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
		// An accepted tap needs 1.7 s since the last one, and the first needs Time.time above 1.7
		// because time starts at 0; any other release only restores the scale.
		if(pressed && Time.time-time>timeUntilActive)
		{
			time = Time.time;
			pressed = false;
			transform.localScale = new Vector3(1f, 1f, 0);
			Social.Active.localUser.Authenticate ((bool success) => {
				if(success)
				{
					GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
				}
			});
		}
		else
		{
			transform.localScale = new Vector3(1f, 1f, 0);
		}
	}
}
