/// <summary>
/// Game-wide flags and counters, shared as statics by the scripts, the example and the tests.
/// </summary>
public static class GlobalVariables
{
	public static bool gameStarted, gamePaused, gameOver, finish, startInterstitialShown;
	public static float speed;
	public static int driveDistance, batteriesCollected;
}
