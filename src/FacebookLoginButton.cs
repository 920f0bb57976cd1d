/*
 * Toggles the Facebook session from a tap and shows or hides the invite-friends button to match.
 * Login is asynchronous, so LoginCallback and Awake both send a logged-in state to OnLoggedIn,
 * which slides the invite popup in and swaps to the logout sprite. Logout swaps the sprite back
 * and runs LogOutPopup to slide the popup out.
 */
using UnityEngine;
using System.Collections;
using Facebook.MiniJSON;
using System.Collections.Generic;

public class FacebookLoginButton : MonoBehaviour
{
	private bool pressed;
	private float time, timeUntilActive = 1;
	public GameObject inviteFriends;
	public Sprite login, logout;

	void Awake()
	{
		// Anchors the button at 87% of the view width and 92% of its height, keeping its own z.
		transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(0.87f, 1, 0)).x, Camera.main.ViewportToWorldPoint(new Vector3(0, 0.92f, 0)).y, transform.position.z);

		if(FB.IsLoggedIn)
		{
			OnLoggedIn();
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

	void LoginCallback(FBResult result)
	{
		Debug.Log("LoginCallback");
		if(FB.IsLoggedIn)
		{
			OnLoggedIn();
		}
	}

	void OnLoggedIn()
	{
		inviteFriends.SetActive(true);
		inviteFriends.animation["InviteFriendsPopup"].normalizedTime = 0;
		inviteFriends.animation["InviteFriendsPopup"].speed = 1;
		inviteFriends.animation.Play();
		GetComponent<SpriteRenderer>().sprite = logout;

	}

	IEnumerator LogOutPopup()
	{
		// Playing from the end at speed -1 runs the popup backwards, and the 0.5 s wait lets it
		// finish before the object is hidden.
		inviteFriends.animation["InviteFriendsPopup"].normalizedTime = 1;
		inviteFriends.animation["InviteFriendsPopup"].speed = -1;
		inviteFriends.animation.Play();
		yield return new WaitForSeconds(0.5f);
		inviteFriends.SetActive(false);
	}

	void OnMouseUp()
	{
		if(pressed && Time.time-time>timeUntilActive)
		{
			time = Time.time;
			pressed = false;
			transform.localScale = new Vector3(1f, 1f, 0);
			if(!FB.IsLoggedIn)
			{
				FB.Login("", LoginCallback);

			}
			if(FB.IsLoggedIn)
			{
				FB.Logout();
				GetComponent<SpriteRenderer>().sprite = login;
				StartCoroutine(LogOutPopup());
			}
		}
		else
		{
			transform.localScale = new Vector3(1f, 1f, 0);
		}
	}
}
