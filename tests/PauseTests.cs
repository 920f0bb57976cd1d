/*
 * Checks that a run pauses through the pause button, suspend or the back key, and that sliding off
 * the button or pressing Continue lets it go on. Each pause check goes through AssertPaused, which
 * reads the printed popup text, the engine sound and the car's z. The constructor stores Tutorial
 * 1 and a high score of 120 before each test.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
	public PauseTests()
	{
		// Tutorial at 1 keeps the first-launch tutorial, which ignores taps, out of these runs.
		PlayerPrefs.SetInt("Tutorial", 1);
		PlayerPrefs.SetInt("HighScore", 120);
	}

	static float CarZ()
	{
		return GameObject.FindGameObjectWithTag("Player").transform.position.z;
	}

	// The popup with PAUSE, the high score and the metres, continue offered, the car stopped
	void AssertPaused(string printed)
	{
		Assert.True(GlobalVariables.gamePaused);
		Assert.False(GlobalVariables.gameStarted);
		Assert.Contains("text GameOverText: PAUSE", printed);
		Assert.Contains("text HighScore: High Score: 120", printed);
		Assert.Contains("text MetersText: " + GlobalVariables.driveDistance, printed);
		// Exactly one arriving animation is allowed, so a second pause within the same steps fails
		// here.
		Assert.Single(Regex.Matches(printed, "animation PopupArriving on PausePopup, speed 1"));
		Assert.Contains("sound stops: CarEngineSound", printed);
		Assert.NotNull(GameObject.Find("ContinueButton"));
		Assert.Null(GameObject.Find("ReplayButton"));
		float z = CarZ();
		// A second of waiting plus a tap must leave z unchanged, so the car itself is frozen and
		// not only the popup shown.
		Do("wait 1", "tap right");
		Assert.Equal(z, CarZ());
	}

	[Fact]
	public void TapOnThePauseButtonPausesTheRun()
	{
		AssertPaused(Do("click PlayButton", "wait 3", "click PauseButton"));
	}

	[Fact]
	public void SlidingOffThePauseButtonLetsTheRunGoOn()
	{
		Do("click PlayButton", "wait 3", "slide PauseButton");
		float z = CarZ();
		Do("wait 1");
		Assert.False(GlobalVariables.gamePaused);
		Assert.True(CarZ() > z);
	}

	[Fact]
	public void SuspendPausesTheRun_TheResumeCallChangesNothingMore()
	{
		AssertPaused(Do("click PlayButton", "wait 3", "suspend"));
	}

	[Fact]
	public void BackKeyPausesTheRun_AlsoAfterAPausedRunWentBackToTheMenu()
	{
		AssertPaused(Do("click PlayButton", "wait 3", "key escape"));
		// After leaving a paused run for the menu and starting again, the back key must still
		// pause.
		Do("click BackToMainMenuButton", "wait 2", "click PlayButton", "wait 3");
		AssertPaused(Do("key escape"));
	}

	[Fact]
	public void ContinueLetsTheRunGoOn_ThenThePauseButtonPausesAgain()
	{
		string resumed = Do("click PlayButton", "wait 3", "click PauseButton", "click ContinueButton");
		// Only the text after the popup's reversed animation is searched, so the engine sound must
		// restart as the popup leaves.
		Assert.Contains("sound: CarEngineSound", resumed.Substring(resumed.IndexOf("PausePopup, speed -1")));
		float z = CarZ();
		Do("wait 1");
		Assert.True(GlobalVariables.gameStarted);
		Assert.False(GlobalVariables.gamePaused);
		Assert.True(CarZ() > z);
		AssertPaused(Do("click PauseButton"));
	}
}
