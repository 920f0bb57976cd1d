using UnityEngine;

public class SaveNameButton : MonoBehaviour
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
		// Scale changes are relative: 0.1 smaller on press, 0.1 larger when that press ends.
		transform.localScale -= new Vector3(0.1f, 0.1f, 0);
	}
	void OnMouseExit()
	{
		if(pressed)
		{
			pressed = false;
			transform.localScale += new Vector3(0.1f, 0.1f, 0);
		}
	}
	void OnMouseUp()
	{
		if(pressed)
		{
			transform.localScale += new Vector3(0.1f, 0.1f, 0);
			// Plays the popup backwards from its last frame to close it.
			transform.parent.animation["PopupInitialsAnimatioon"].speed = -1;
			transform.parent.animation["PopupInitialsAnimatioon"].normalizedTime = 1;
			pressed = false;
			transform.parent.animation.Play("PopupInitialsAnimatioon");
		}
	}
}
