/*
 * Resumes a paused run when tapped, undoing what PauseButton did when it paused.
 */
using UnityEngine;

public class UnpauseGame : MonoBehaviour
{
	private bool pressed;
	public GameObject pauseButton;
	public GameObject pausePopup, counter;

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
	
	/// <summary>
	/// Restores the pause icon, plays the popup backwards from its end and lets the run go on.
	/// </summary>
	void UnpauseGameClicked()
	{
		transform.localScale = new Vector3(1f, 1f, 0);
		pauseButton.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
		pauseButton.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;

		// Speed -1 with normalizedTime 1 makes Play run the arrival animation backwards from its
		// end, so the popup leaves the way it came.
		pausePopup.animation["PopupArriving"].speed = -1;
		pausePopup.animation["PopupArriving"].normalizedTime = 1;
		pausePopup.animation.Play("PopupArriving");
		GlobalVariables.gamePaused = false;
		// Setting gameStarted to true lets CarMovement.Update run again and lets PauseButton
		// re-enable its collider on its next Update.
		GlobalVariables.gameStarted = true;
		pauseButton.GetComponent<PauseButton>().player.GetComponent<CarMovement>().enabled = true;
		if(SoundManager.sound)
			SoundManager.carEngineSound.audio.Play();
	}
	
	void OnMouseUp()
	{
		
		if(pressed)
		{
			pressed = false;
			UnpauseGameClicked();
		}
	}
}
