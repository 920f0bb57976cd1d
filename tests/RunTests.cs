/*
 * Plays whole runs through scripted taps, waits and hits. It checks the start after the fade-in,
 * lane steering, the speed step at 100 metres, the first-launch tutorial, the crash popup and the
 * high score kept across a replay. Car reads the CarMovement on the object tagged Player.
 */
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	CarMovement Car()
	{
		return GameObject.FindGameObjectWithTag("Player").GetComponent<CarMovement>();
	}

	[Fact]
	public void RunStartsAfterTheFadeIn_TapsSteerBetweenThreeLanes_SpeedRisesAt100Metres()
	{
		PlayerPrefs.SetInt("Tutorial", 1);
		Do("click PlayButton", "wait 1");
		Assert.False(GlobalVariables.gameStarted);
		// Three taps right from lane 0 stop at lane 1, x 3, and three taps left stop at -1, so the
		// lane stays within -1 to 1.
		Do("wait 1", "tap right", "wait 0.5", "tap right", "wait 0.5", "tap right", "wait 1");
		Assert.True(GlobalVariables.gameStarted);
		Assert.Equal(1, Car().lane);
		Assert.Equal(3, Car().transform.position.x, 1);
		Do("tap left", "wait 0.5", "tap left", "wait 0.5", "tap left");
		Assert.Equal(-1, Car().lane);
		// Steps in 0.05 s until 99 metres; half a second more carries the run past 100, where
		// speed must be exactly 1 higher.
		while(GlobalVariables.driveDistance < 99)
			Do("wait 0.05");
		float speed = GlobalVariables.speed;
		Do("wait 0.5");
		Assert.Equal(speed + 1, GlobalVariables.speed);
	}

	[Fact]
	public void FirstLaunchTutorialIgnoresTapsAndMetresUntil45_ThenEndsForGood()
	{
		// With no Tutorial stored the value reads 0, and the tap at 2 s moves no lane and counts
		// no metres.
		Do("click PlayButton", "wait 2", "tap right", "wait 1");
		Assert.Equal(0, Car().lane);
		Assert.Equal(0, GlobalVariables.driveDistance);
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
		// After 7 s in all the tutorial ends and is saved as 1; metres then count from z 45, so a
		// car at z 60.7 shows 15.
		Do("wait 4", "tap right", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
		Assert.Equal(1, Car().lane);
		Assert.Equal((int)Car().transform.position.z - 45, GlobalVariables.driveDistance);
	}

	[Fact]
	public void CrashEndsTheRunWithTheGameOverPopup()
	{
		PlayerPrefs.SetInt("Tutorial", 1);
		string crash = Do("click PlayButton", "wait 4", "hit Obstacle1");
		int metres = GlobalVariables.driveDistance;
		Assert.True(GlobalVariables.gameOver);
		Assert.Equal(0, GlobalVariables.speed);
		Assert.Contains("vibrate", crash);
		Assert.Contains("text GameOverText: GAME OVER", crash);
		Assert.Contains("text MetersText: " + metres, crash);
		Assert.Contains("text HighScore: High Score: " + metres, crash);
		Assert.Contains("animation PopupArriving on PausePopup, speed 1", crash);
		Assert.Equal(metres, PlayerPrefs.GetInt("HighScore"));
		// On a crash the pause button is gone and Replay takes Continue's place.
		Assert.Null(GameObject.Find("PauseButton"));
		Assert.Null(GameObject.Find("ContinueButton"));
		Assert.NotNull(GameObject.Find("ReplayButton"));
	}

	[Fact]
	public void ReplayStartsANewRunFromZero_AShorterRunKeepsTheHighScore()
	{
		PlayerPrefs.SetInt("Tutorial", 1);
		Do("click PlayButton", "wait 4", "hit Obstacle1");
		int best = GlobalVariables.driveDistance;
		Do("click ReplayButton");
		Assert.Equal(0, GlobalVariables.driveDistance);
		Assert.False(GlobalVariables.gameOver);
		Do("wait 4");
		Assert.True(GlobalVariables.gameStarted);
		// The replayed run, after the same 4 s, must count fewer metres than the first, so its
		// crash keeps and shows the old best.
		Assert.InRange(GlobalVariables.driveDistance, 1, best - 1);
		Assert.Contains("High Score: " + best, Do("hit Obstacle2"));
		Assert.Equal(best, PlayerPrefs.GetInt("HighScore"));
	}
}
