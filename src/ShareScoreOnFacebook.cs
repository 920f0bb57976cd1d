/*
 * Posts the run's distance to the Facebook feed on tap, logging in first when needed.
 */
using UnityEngine;

public class ShareScoreOnFacebook : MonoBehaviour
{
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

	/// <summary>
	/// Login completes asynchronously, so sharing after a fresh login happens here, and only if the
	/// login succeeded.
	/// </summary>
	void LoginCallback(FBResult result)
	{
		Debug.Log("LoginCallback");
		if(FB.IsLoggedIn)
		{
			OnLoggedIn();
		}
	}

	void ShareScore()
	{
		// A distance of 250 puts 250 into the caption; the link points at the app's Facebook page,
		// built from FB.AppId.
		string msg = "I've just drove " + GlobalVariables.driveDistance.ToString() + " meters in my turbo car! Think you can beat my score?";
		FB.Feed(
			toId: "",
			link: "http://apps.facebook.com/" + FB.AppId,
			linkName: "Check out my awesome skills in driving a turbo toy car!",
			linkCaption: msg,
			linkDescription: "",
			picture: "https://assets.example/icon144.png"
			);

	}

	void OnLoggedIn()
	{
		Debug.Log("Logged in to publish score!");
		ShareScore();
	}
	
	void OnMouseUp()
	{
		if(pressed)
		{
			pressed = false;
			transform.localScale = new Vector3(1f, 1f, 0);
			if(!FB.IsLoggedIn)
			{
				FB.Login("", LoginCallback);
			}
			else
			{
				ShareScore();
			}
		}
	}
}
