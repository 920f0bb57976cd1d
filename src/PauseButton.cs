/*
 * Pauses a running game from three places: a tap on this button, Unity's application-pause message
 * and the Escape key. Each shows the same PAUSE popup with the saved high score, the current
 * distance and a continue button. GameOver fills the same popup at the end of a run, offering
 * replay instead of continue. Pausing clears GlobalVariables.gameStarted, which stops
 * CarMovement.Update and makes this Update disable the button's collider; UnpauseGame restores
 * both flags and the car.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour
{
	private bool pressed;
	public GameObject player;
	public GameObject pausePopup, continueButton, replayButton;
	GameObject highScoreText;
	// Use this for initialization
	void Start ()
	{
		highScoreText = GameObject.Find("HighScore");
		player = GameObject.FindGameObjectWithTag("Player");
		pressed = false;
		Camera additional = GameObject.Find("AdditionalCamera").GetComponent<Camera>();
		// Moves the parent to the top-left corner of the AdditionalCamera view, keeping this
		// object's z.
		gameObject.transform.parent.gameObject.transform.position = new Vector3(additional.ViewportToWorldPoint(new Vector3(0, 0, 0)).x, additional.ViewportToWorldPoint(new Vector3(0, 1, 0)).y, transform.position.z);
	}
	void OnMouseDown()
	{
		// The car's CarMovement is switched off while the button is held, so it stops steering and
		// counting. Leaving the button re-enables it unless the game is paused.
		if(!player.GetComponent<CarMovement>().dead)
		{
			pressed = true;
			player.GetComponent<CarMovement>().enabled = false;
			if(SoundManager.sound)
				SoundManager.buttonSound.audio.Play();
		}
	}
	void OnMouseExit()
	{
		pressed = false;
		if(!GlobalVariables.gamePaused)
		{
			player.GetComponent<CarMovement>().enabled = true;
		}

	}
	void OnMouseUp()
	{
		if(pressed && !player.GetComponent<CarMovement>().dead)
		{
			// This toggle only ever pauses. Once paused, gameStarted is false and Update has
			// disabled the collider, so the button can't be released again until UnpauseGame
			// resumes the run.
			GlobalVariables.gamePaused = !GlobalVariables.gamePaused;
			pressed = false;
			if(GlobalVariables.gamePaused)
			{
				GlobalVariables.gameStarted = false;
				// Child 0's sprite is hidden and child 1's is shown; UnpauseGame swaps them back.
				transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
				transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
				pausePopup.transform.Find("GameOverText").GetComponent<TextMesh>().text = "PAUSE";
				highScoreText.GetComponent<TextMesh>().text = "High Score: " + PlayerPrefs.GetInt("HighScore").ToString();
				GameObject.Find("MetersText").GetComponent<TextMesh>().text = GlobalVariables.driveDistance.ToString();
				continueButton.SetActive(true);
				replayButton.SetActive(false);
				pausePopup.animation["PopupArriving"].speed = 1;
				pausePopup.animation.Play("PopupArriving");
				if(SoundManager.sound)
					SoundManager.carEngineSound.audio.Stop();
			}
		}
	}

	void OnApplicationPause()
	{		
		// The guard keeps this from toggling back when the message arrives with the game already
		// paused, the car dead or the run not started.
		if(!GlobalVariables.gamePaused && !player.GetComponent<CarMovement>().dead && GlobalVariables.gameStarted)
		{
			GlobalVariables.gamePaused = !GlobalVariables.gamePaused;
			player.GetComponent<CarMovement>().enabled = false;
			pressed = false;
			if(GlobalVariables.gamePaused)
			{
				GlobalVariables.gameStarted = false;
				transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
				transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
				pausePopup.transform.Find("GameOverText").GetComponent<TextMesh>().text = "PAUSE";
				highScoreText.GetComponent<TextMesh>().text = "High Score: " + PlayerPrefs.GetInt("HighScore").ToString();
				GameObject.Find("MetersText").GetComponent<TextMesh>().text = GlobalVariables.driveDistance.ToString();
				continueButton.SetActive(true);
				replayButton.SetActive(false);
				pausePopup.animation["PopupArriving"].speed = 1;
				pausePopup.animation.Play("PopupArriving");
				if(SoundManager.sound)
					SoundManager.carEngineSound.audio.Stop();

			}
		}
	}

	/// <summary>
	/// The popup for the end of the run: the high score is saved when beaten, and replay is offered.
	/// </summary>
	public void GameOver()
	{
		if(GlobalVariables.driveDistance > PlayerPrefs.GetInt("HighScore"))
		{
			// Beating the saved best overwrites HighScore, so the text below shows the larger of
			// the two.
			PlayerPrefs.SetInt("HighScore", GlobalVariables.driveDistance);
		}
		pausePopup.transform.Find("GameOverText").GetComponent<TextMesh>().text = "GAME OVER";
		highScoreText.GetComponent<TextMesh>().text = "High Score: " + PlayerPrefs.GetInt("HighScore").ToString();
		GameObject.Find("MetersText").GetComponent<TextMesh>().text = GlobalVariables.driveDistance.ToString();
		continueButton.SetActive(false);
		replayButton.SetActive(true);
		pausePopup.animation["PopupArriving"].speed = 1;
		pausePopup.animation.Play("PopupArriving");
	}

	void Update()
	{
		// The collider, and so the button, works only while a run is in progress.
		if(GlobalVariables.gameStarted)
		{
			GetComponent<BoxCollider>().enabled = true;
		}
		else
		{
			GetComponent<BoxCollider>().enabled = false;
		}
		// On Android the back key arrives as Escape, and it pauses the same way a tap does.
		if(Input.GetKeyDown(KeyCode.Escape) && !GlobalVariables.gamePaused && !player.GetComponent<CarMovement>().dead && GlobalVariables.gameStarted)
		{
			player.GetComponent<CarMovement>().enabled = false;
			GlobalVariables.gamePaused = !GlobalVariables.gamePaused;
			pressed = false;
			if(GlobalVariables.gamePaused)
			{
				GlobalVariables.gameStarted = false;
				transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
				transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
				pausePopup.transform.Find("GameOverText").GetComponent<TextMesh>().text = "PAUSE";
				highScoreText.GetComponent<TextMesh>().text = "High Score: " + PlayerPrefs.GetInt("HighScore").ToString();
				GameObject.Find("MetersText").GetComponent<TextMesh>().text = GlobalVariables.driveDistance.ToString();
				continueButton.SetActive(true);
				replayButton.SetActive(false);
				pausePopup.animation["PopupArriving"].speed = 1;
				pausePopup.animation.Play("PopupArriving");
				if(SoundManager.sound)
					SoundManager.carEngineSound.audio.Stop();
			}
		}
	}
}
