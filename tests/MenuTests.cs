/*
 * Each test starts at the menu and works its buttons: the fade to the level and back, the ads, the
 * saved sound and music choices, the sign-in services, the cooldowns and the invite button.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void PlayFadesOutThenLoadsTheLevel_BackKeyQuits()
	{
		// The first 2 seconds let the fade-in finish. Lerp then moves alpha a thirtieth of the way
		// to 1 each frame, so from 0 it needs about 90 frames to pass 0.95. That makes 30 frames
		// too few and a further 90 enough.
		Assert.DoesNotContain("scene Level", Do("wait 2", "click PlayButton", "wait 0.5"));
		Assert.Contains("scene Level loaded", Do("wait 1.5"));
		Do("click BackToMainMenuButton", "wait 2");
		Assert.Contains("quit", Do("key escape"));
		Assert.True(Application.quit);
	}

	[Fact]
	public void BackToMenuLoadsIt_WithTheBannerAgainButNotTheStartInterstitial()
	{
		string launch = Do();
		Assert.Contains("ad: banner 1 shown", launch);
		// The start interstitial is asked for only on the first menu load, while the banner shows
		// on every load.
		Assert.Contains("ad: interstitial 3 asked for", launch);
		string back = Do("click PlayButton", "wait 1", "click BackToMainMenuButton", "wait 2");
		Assert.Contains("scene MainMenu loaded", back);
		Assert.Contains("ad: banner 1 shown", back);
		Assert.DoesNotContain("interstitial", back);
	}

	[Fact]
	public void MusicButtonTurnsTheThemeOffAndOnAndSavesIt()
	{
		Assert.Contains("sound stops: ThemeSound", Do("click MusicButton"));
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.True(GameObject.Find("MusicOff").GetComponent<SpriteRenderer>().enabled);
		// On reload, SoundManager's Awake turns the theme source off before the load plays the
		// sources that play on awake. Play on a disabled source prints nothing, so the theme is
		// never named.
		Assert.DoesNotContain("ThemeSound", Do("click PlayButton", "wait 1", "click BackToMainMenuButton", "wait 2"));
		Assert.True(GameObject.Find("MusicOff").GetComponent<SpriteRenderer>().enabled);
		Assert.Contains("sound: ThemeSound", Do("click MusicButton"));
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
	}

	[Fact]
	public void SoundButtonSilencesEveryEffectButNotTheMusicAndSavesIt()
	{
		Do("click SoundButton");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		string level = Do("click PlayButton", "wait 1", "click ShareButton");
		// The theme sits outside Sound, so it still plays while the button and engine sounds print
		// nothing.
		Assert.Contains("sound: ThemeSound", level);
		Assert.DoesNotContain("ButtonSound", level);
		Assert.DoesNotContain("CarEngineSound", level);
		Do("click BackToMainMenuButton", "wait 2", "click SoundButton");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Contains("sound: ButtonSound", Do("click SoundButton"));
	}

	[Fact]
	public void AchievementsOpenAfterSignIn()
	{
		Assert.Contains("Play Games: achievements UI opened", Do("wait 2", "click AchievementsButton"));
	}

	[Fact]
	public void LeaderboardOpensAfterSignIn()
	{
		Assert.Contains("Play Games: leaderboard UI opened: LEADERBOARD_ID_PLACEHOLDER", Do("wait 2", "click LeaderBoardButton"));
	}

	[Fact]
	public void ButtonsIgnoreTapsWithinTheirCooldown()
	{
		// Waits add up across calls. A tap 0.5 seconds after launch is ignored, one at 1.1 seconds
		// opens the login, and a tap 0.6 seconds later does not log out.
		Assert.DoesNotContain("login dialog", Do("wait 0.5", "click FacebookLoginButton", "wait 0.1"));
		Assert.Contains("login dialog", Do("wait 0.5", "click FacebookLoginButton", "wait 0.1"));
		Assert.DoesNotContain("logged out", Do("wait 0.5", "click FacebookLoginButton", "wait 0.1"));
		// The achievements button keeps its own timing: a tap a second after it opened is ignored,
		// and one 1.8 seconds after opens it again.
		Assert.Contains("UI opened", Do("click AchievementsButton"));
		Assert.DoesNotContain("UI opened", Do("wait 1", "click AchievementsButton"));
		Assert.Contains("UI opened", Do("wait 0.8", "click AchievementsButton"));
	}

	[Fact]
	public void FacebookLoginShowsTheInviteButton_LogoutHidesItHalfASecondLater()
	{
		Assert.Contains("animation InviteFriendsPopup on InviteFriendsButton, speed 1", Do("wait 1.1", "click FacebookLoginButton", "wait 0.1"));
		GameObject login = GameObject.Find("FacebookLoginButton");
		Assert.Equal("Logout", login.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Contains("animation InviteFriendsPopup on InviteFriendsButton, speed -1", Do("wait 1", "click FacebookLoginButton", "wait 0.4"));
		Assert.Equal("Login", login.GetComponent<SpriteRenderer>().sprite.name);
		// Still found 0.4 seconds after logout and gone by 0.6, since Find skips inactive objects.
		Assert.NotNull(GameObject.Find("InviteFriendsButton"));
		Do("wait 0.2");
		Assert.Null(GameObject.Find("InviteFriendsButton"));
	}

	[Fact]
	public void InviteSendsAnAppRequest()
	{
		string sent = Do("wait 1.1", "click FacebookLoginButton", "wait 1", "click InviteFriendsButton", "wait 0.1");
		Assert.Contains("Facebook: app request \"Play Turbo Toy Car with me!\"", sent);
		Assert.Contains("Request sent", sent);
	}

	[Fact]
	public void AppRequestResultIsReadOnlyFromAJsonObject_CancelledFirst()
	{
		Do("wait 1.1", "click FacebookLoginButton", "wait 0.1");
		GameObject invite = GameObject.Find("InviteFriendsButton");
		// Results go straight to the callback: a cancelled one that also names a request, a JSON
		// array, and a null. The test needs Request cancelled from one of them and Request sent
		// from none.
		invite.SendMessage("appRequestCallback", new FBResult("{\"cancelled\":true,\"request\":\"1\"}"));
		invite.SendMessage("appRequestCallback", new FBResult("[\"request\"]"));
		invite.SendMessage("appRequestCallback", null);
		string read = Do();
		Assert.Contains("Request cancelled", read);
		Assert.DoesNotContain("Request sent", read);
	}
}
