/*
 * Starts the game from the main menu. Awake initialises Play Games and the Facebook SDK, shows a
 * banner ad and checks for an interstitial only once per app run, using a static flag. A released
 * tap sets playPressed, and from then on Update asks the fader to end the scene every frame.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour
{
	private bool pressed;
	private bool playPressed;
	// Use this for initialization
	void Awake()
	{
		GooglePlayGames.PlayGamesPlatform.Activate();
		FB.Init();
		ZenvirixCMS.Instance.ShowBanner(1);
		if(!GlobalVariables.startInterstitialShown)
		{
			ZenvirixCMS.Instance.IsInterstitialAvailable(3);
			GlobalVariables.startInterstitialShown = true;
		}
}
	void Start()
	{
		pressed = false;
	}
	
	void OnMouseDown()
	{
		pressed = true;
		transform.localScale = new Vector3(1.35f, 1.35f, 0);
		if(SoundManager.sound)
			SoundManager.buttonSound.audio.Play();

		// Clears the fader's sceneStarting flag as soon as the button is pressed.
		GameObject.Find("ScreenFader").GetComponent<SceneFadeInOut>().sceneStarting = false;
	}
	void OnMouseExit()
	{
		pressed = false;
		transform.localScale = new Vector3(1.65f, 1.65f, 0);
	}
	void OnMouseUp()
	{
		if(pressed)
		{
			pressed = false;
			transform.localScale = new Vector3(1.65f, 1.65f, 0);
			playPressed = true;
		}
	}
	
	void Update()
	{
		if(playPressed)
		{
			GameObject.Find("ScreenFader").GetComponent<SceneFadeInOut>().EndScene();
		}

		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Application.Quit(); // EXIt game when user presses Esc key on Android device.
		}
	}
}
