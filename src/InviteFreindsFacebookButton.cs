/*
 * Sends a Facebook app request inviting friends when the button is tapped, at most once per
 * second, and logs whether the dialog was cancelled or sent.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook.MiniJSON;

public class InviteFreindsFacebookButton : MonoBehaviour
{
	private bool pressed;
	private float time, timeUntilActive = 1;
	void Awake()
	{
		// Sits at 87% of the view width and 80% of its height, below the login button at 92%.
		transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(0.87f, 1, 0)).x, Camera.main.ViewportToWorldPoint(new Vector3(0, 0.8f, 0)).y, transform.position.z);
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

	void appRequestCallback(FBResult result) {
		Debug.Log ("appRequestCallback");
		if (result != null) {
			// The result text is parsed as a JSON object; anything else gives null and ends the
			// callback, and a cancelled key is checked before a request key.
			var responseObject = Json.Deserialize(result.Text) as Dictionary<string, object>;
			if (responseObject == null) {
				return;
			}
			object obj = 0;
			if (responseObject.TryGetValue("cancelled", out obj)) {
				Debug.Log ("Request cancelled");
			} else if (responseObject.TryGetValue("request", out obj)) {
				Debug.Log ("Request sent");
			}
		}
	}
	
	void OnMouseUp()
	{
		if(pressed && Time.time-time>timeUntilActive)
		{
			time = Time.time;
			pressed = false;
			transform.localScale = new Vector3(1f, 1f, 0);
			FB.AppRequest(
				"Text",
				null,
				null,
				null,
				null,
				"",
				"Play Turbo Toy Car with me!",
				appRequestCallback
				);
		}
		else
		{
			transform.localScale = new Vector3(1f, 1f, 0);
		}
	}
}
