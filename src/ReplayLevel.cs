/*
 * Restarts the level from a released tap. It resets the shared speed, finish, game-over and
 * distance globals, and from then on Update asks the screen fader to end the scene every frame.
 */
using UnityEngine;

public class ReplayLevel : MonoBehaviour
{
	private bool replayPressed;
	private bool pressed;
	// Use this for initialization
	void Start()
	{
		pressed = false;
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
			GlobalVariables.speed = 10;
			GlobalVariables.finish = false;
			GlobalVariables.gameOver = false;
			GlobalVariables.driveDistance = 0;
			replayPressed = true;
		}
	}
	
	void Update()
	{
		if(replayPressed)
		{
			GameObject.Find("ScreenFader").GetComponent<SceneFadeInOut>().EndScene();
		}
	}
}
