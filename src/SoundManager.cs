using UnityEngine;

public class SoundManager : MonoBehaviour
{
	// The saved choices, on when never saved
	public static bool sound = PlayerPrefs.GetInt("Sound", 1) == 1;
	public static bool music = PlayerPrefs.GetInt("Music", 1) == 1;
	public static GameObject buttonSound, batteryCollectSound, carTurnSound, carEngineSound, themeSound;

	/// <summary>
	/// Finds the scene's sources and turns off those that the saved choices silence. ThemeSound is
	/// not under "Sound", so the sound button leaves the music alone.
	/// </summary>
	void Awake()
	{
		buttonSound = GameObject.Find("ButtonSound");
		batteryCollectSound = GameObject.Find("BatteryCollectSound");
		carTurnSound = GameObject.Find("CarTurnSound");
		carEngineSound = GameObject.Find("CarEngineSound");
		themeSound = GameObject.Find("ThemeSound");
		foreach(AudioSource source in gameObject.GetComponentsInChildren<AudioSource>())
		{
			source.enabled = sound;
		}
		themeSound.audio.enabled = music;
	}
}
