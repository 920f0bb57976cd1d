/*
 * Each test starts on the menu, presses Play and waits a second, by which time the level is
 * loaded. It then drives the level and reads what was printed or what the objects hold.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void CollectingABatteryRaisesTheIndicatorsLevel()
	{
		string collected = Do("click PlayButton", "wait 1", "hit Battery1");
		Assert.Contains("particles: BatteryParticle", collected);
		Assert.Contains("animation BatteryCollectAnimation on BatteryAnimationHolder, speed 2.5", collected);
		Assert.Contains("sound: BatteryCollectSound", collected);
		Assert.Equal(10, GameObject.Find("BatteryIndicator").GetComponent<BatteryScript>().level);
		Assert.Equal(1, GlobalVariables.batteriesCollected);
	}

	[Fact]
	public void ShareLogsInFirstThenPostsTheMetres()
	{
		// Set to 0 so the posted caption has a known number of metres.
		GlobalVariables.driveDistance = 0;
		string shared = Do("click PlayButton", "wait 1", "click ShareButton", "wait 0.1");
		Assert.Contains("Facebook: login dialog", shared);
		Assert.Contains("Facebook: feed post: I've just drove 0 meters in my turbo car!", shared);
		// The first share already logged in, so a second share opens no login dialog.
		Assert.DoesNotContain("login dialog", Do("click ShareButton"));
	}

	[Fact]
	public void ACancelledLoginSharesNothing()
	{
		FB.cancelLogin = true;
		string cancelled = Do("click PlayButton", "wait 1", "click ShareButton", "wait 1");
		Assert.Contains("Facebook: login cancelled", cancelled);
		Assert.DoesNotContain("feed post", cancelled);
	}

	[Fact]
	public void SaveNameButtonClosesTheInitialsPopup_LeavingItKeepsItsSize()
	{
		Assert.Contains("animation PopupInitialsAnimatioon on PopupInitials, speed -1", Do("click PlayButton", "wait 1", "click SaveNameButton"));
		GameObject button = GameObject.Find("SaveNameButton");
		Vector3 size = button.transform.localScale;
		// First an exit sent by hand with no press before it, then a full press, exit and release.
		// Both must leave the button at the size it had.
		button.SendMessage("OnMouseExit");
		Do("slide SaveNameButton");
		Assert.Equal(size.x, button.transform.localScale.x);
	}
}
