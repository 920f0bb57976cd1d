using UnityEngine;

public class BackToMainMenuButton : MonoBehaviour
{
	Animator anim;
	private bool pressed;
	private bool backToMenuPressed;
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
			transform.localScale = new Vector3(1f, 1f, 0);
			pressed = false;
			backToMenuPressed = true;
			// Update then asks the fader, every frame, to fade out and load the menu
		}
	}
	
	void Update()
	{
		if(backToMenuPressed)
		{
			GameObject.Find("ScreenFader").GetComponent<SceneFadeInOut>().EndScene("MainMenu");
		}
	}
}
