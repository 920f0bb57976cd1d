// The example does the engine's part: it builds the two scenes in code, with just the objects
// that the scripts find or are wired to, runs the frames and turns typed commands into input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Reads commands until the game calls Application.Quit or input ends. A quit during one command
/// stops the loop before the next line is read.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Launch();
		string line;
		while(!Application.quit && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	/// <summary>
	/// The builders must be registered before Engine.Launch, because loading a scene calls the
	/// builder stored under that scene's name. The tests call this once per test in place of Main.
	/// </summary>
	public static void Launch()
	{
		Engine.builders["MainMenu"] = MainMenu;
		Engine.builders["Level"] = Level;
		Engine.Launch("MainMenu");
	}

	// One command, then what the game shows in one line
	public static void Run(string line)
	{
		// Splits at the first space only, so object names with spaces stay whole. "click Main
		// Camera" gives the command "click" and the name "Main Camera", while a bare "wait" gives
		// one word and an empty name.
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string name = words.Length > 1 ? words[1] : "";
		// Both lookups happen before the command runs and find only active objects. The car is
		// null outside the level, so "hit" falls to the unknown case on the menu.
		GameObject target = GameObject.Find(name);
		GameObject car = GameObject.FindGameObjectWithTag("Player");
		float seconds;
		switch(words[0])
		{
			case "wait":
				if(!float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					goto default;
				// The time becomes whole frames at 60 per second: "wait 0.5" runs 30 frames and
				// "wait 0.1" runs 6. A zero or negative time runs none.
				for(int frame = 0; frame < Math.Round(seconds * 60); frame++)
					Engine.Frame();
				break;
			case "click":
			case "slide":
				if(target == null)
					goto default;
				// A click is a press and a release in one frame. A slide adds OnMouseExit between
				// them, as when the finger leaves the button before lifting.
				Mouse(target, words[0] == "click" ? new[] { "OnMouseDown", "OnMouseUp" } : new[] { "OnMouseDown", "OnMouseExit", "OnMouseUp" });
				break;
			case "tap":
				if(name != "left" && name != "right")
					goto default;
				// The tap lasts one frame, since Engine.Frame clears mouseDown at its end. With a
				// width of 800 it lands at x 200 for left and 600 for right.
				Input.mouseDown = true;
				Input.mousePosition = new Vector3(Screen.width * (name == "left" ? 0.25f : 0.75f), 0, 0);
				Engine.Frame();
				break;
			case "key":
				if(name != "escape")
					goto default;
				// The key goes down in one frame and comes up in the next, so down and up are seen
				// as two separate frames.
				Input.keyDown = KeyCode.Escape;
				Engine.Frame();
				Input.keyUp = KeyCode.Escape;
				Engine.Frame();
				break;
			case "suspend":
				// Every object active at that moment gets the pause and then the resume, both in
				// the same frame. The active list is taken afresh for each pass, so an object that
				// the pause turns off gets no resume.
				Engine.Frame(() =>
				{
					foreach(bool paused in new[] { true, false })
						foreach(GameObject shown in GameObject.scene.Where(g => g.activeInHierarchy).ToList())
							shown.SendMessage("OnApplicationPause", paused);
				});
				break;
			case "hit":
				// A trigger gets OnTriggerEnter with the car's collider, as a battery does. Any
				// other collider, such as an obstacle's, sends OnCollisionEnter to the car with a
				// Collision naming the collider that was hit.
				Collider collider = target == null || car == null ? null : target.GetComponent<Collider>();
				if(collider == null)
					goto default;
				if(collider.isTrigger)
					Engine.Frame(() => target.SendMessage("OnTriggerEnter", car.GetComponent<Collider>()));
				else
					Engine.Frame(() => car.SendMessage("OnCollisionEnter", new Collision(collider)));
				break;
			default:
				Console.WriteLine("unknown command or object: " + line);
				break;
		}
		// The state line follows every command, including the unknown ones.
		Console.WriteLine(State());
	}

	// Mouse messages reach an object only while its collider is enabled
	static void Mouse(GameObject target, string[] messages)
	{
		// The collider is checked before each message, not once. So if a script turns its collider
		// off on the press, it gets no exit or release after it.
		Collider collider = target.GetComponent<Collider>();
		Engine.Frame(() =>
		{
			foreach(string message in messages)
				if(collider != null && collider.enabled)
					target.SendMessage(message);
		});
	}

	/// <summary>
	/// Builds the one-line summary. The car and the battery indicator exist only in the level, so
	/// on the menu their fields show "-". The invariant culture keeps a dot in the numbers, as in
	/// "x=0.00".
	/// </summary>
	static string State()
	{
		GameObject car = GameObject.FindGameObjectWithTag("Player");
		GameObject battery = GameObject.Find("BatteryIndicator");
		string drive = "lane=- x=- z=-";
		if(car != null)
			drive = string.Format(CultureInfo.InvariantCulture, "lane={0} x={1:0.00} z={2:0.00}", car.GetComponent<CarMovement>().lane, car.transform.position.x, car.transform.position.z);
		return string.Format(CultureInfo.InvariantCulture, "[{0}] started={1} paused={2} over={3} {4} speed={5} metres={6} batteries={7} battery={8}",
			Application.loadedLevelName, GlobalVariables.gameStarted, GlobalVariables.gamePaused, GlobalVariables.gameOver, drive,
			GlobalVariables.speed, GlobalVariables.driveDistance, GlobalVariables.batteriesCollected,
			battery == null ? "-" : battery.GetComponent<BatteryScript>().level.ToString());
	}

	/// <summary>
	/// Each object gets a Transform first, then the components in the order given. A parent is set
	/// only when one is passed.
	/// </summary>
	static GameObject Make(string name, GameObject parent, params Type[] components)
	{
		GameObject made = new GameObject(name, components);
		if(parent != null)
			made.transform.parent = parent.transform;
		return made;
	}

	/// <summary>
	/// Every button gets a BoxCollider, because Mouse delivers nothing to an object without an
	/// enabled collider.
	/// </summary>
	static GameObject Button(string name, Type script, GameObject parent = null)
	{
		return Make(name, parent, script, typeof(BoxCollider));
	}

	// The effects under Sound; the music apart, so that the sound button leaves it alone
	static void Sounds(params string[] effects)
	{
		GameObject sound = Make("Sound", null, typeof(SoundManager));
		// Only the engine sound plays on awake, so it is the one looping effect; the others play
		// only when a script asks.
		foreach(string effect in effects)
			Make(effect, sound, typeof(AudioSource)).audio.playOnAwake = effect == "CarEngineSound";
		Make("ThemeSound", null, typeof(AudioSource)).audio.playOnAwake = true;
	}

	static void MainMenu()
	{
		// The tag lets Camera.main find this camera.
		Make("Main Camera", null, typeof(Camera)).tag = "MainCamera";
		Make("ScreenFader", null, typeof(SceneFadeInOut));
		Sounds("ButtonSound");
		Button("PlayButton", typeof(PlayButton));
		GameObject music = Button("MusicButton", typeof(MusicButton));
		// The off sprites are children of their buttons and are handed to the button scripts here
		// rather than found by name.
		music.GetComponent<MusicButton>().musicOff = Make("MusicOff", music, typeof(SpriteRenderer));
		GameObject sound = Button("SoundButton", typeof(SoundButton));
		sound.GetComponent<SoundButton>().soundOff = Make("SoundOff", sound, typeof(SpriteRenderer));
		Button("AchievementsButton", typeof(AchievementsButton));
		Button("LeaderBoardButton", typeof(LeaderBoardButton));
		FacebookLoginButton login = Make("FacebookLoginButton", null, typeof(FacebookLoginButton), typeof(BoxCollider), typeof(SpriteRenderer)).GetComponent<FacebookLoginButton>();
		// Plain sprites with names, so the shown one can be read back through sprite.name, as the
		// tests do.
		login.login = new Sprite { name = "Login" };
		login.logout = new Sprite { name = "Logout" };
		// The invite button starts inactive, so loading neither finds it nor wakes it. A later
		// SetActive(true) gives it its Awake at that point.
		login.inviteFriends = Make("InviteFriendsButton", null, typeof(InviteFreindsFacebookButton), typeof(BoxCollider), typeof(Animation));
		login.inviteFriends.SetActive(false);
	}

	static void Level()
	{
		GameObject view = Make("Main Camera", null, typeof(Camera), typeof(CameraTracksPlayer));
		view.tag = "MainCamera";
		view.transform.position = new Vector3(0, 3, -6);
		Make("AdditionalCamera", null, typeof(Camera));
		Make("ScreenFader", null, typeof(SceneFadeInOut));
		Sounds("ButtonSound", "BatteryCollectSound", "CarTurnSound", "CarEngineSound");
		// The Player tag is what Run and State search for to find the car.
		GameObject car = Make("Car", null, typeof(CarMovement), typeof(Rigidbody), typeof(BoxCollider));
		car.tag = "Player";
		CarMovement drive = car.GetComponent<CarMovement>();
		drive.lanesDistance = 3;
		drive.smooth = 10;
		drive.moveDelay = 0.2f;
		drive.speedUpDistance = 100;
		Make("CarModel", car, typeof(Animator));
		Make("CarCrash", car, typeof(ParticleSystem));
		Make("CarCrashFloor", car, typeof(ParticleSystem));

		// The pause button sits under an InGameButtons object made on the spot.
		GameObject pause = Button("PauseButton", typeof(PauseButton), Make("InGameButtons", null));
		Make("PauseIcon", pause, typeof(SpriteRenderer));
		// Only the pause icon shows at first; the play icon starts hidden.
		Make("PlayIcon", pause, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
		GameObject popup = Make("PausePopup", null, typeof(Animation));
		foreach(string text in new[] { "GameOverText", "HighScore", "MetersText" })
			Make(text, popup, typeof(TextMesh));
		PauseButton pauseButton = pause.GetComponent<PauseButton>();
		pauseButton.pausePopup = popup;
		pauseButton.continueButton = Button("ContinueButton", typeof(UnpauseGame), popup);
		pauseButton.replayButton = Button("ReplayButton", typeof(ReplayLevel), popup);
		UnpauseGame unpause = pauseButton.continueButton.GetComponent<UnpauseGame>();
		unpause.pauseButton = pause;
		unpause.pausePopup = popup;
		// Both popup buttons start inactive. They get no Awake at load and cannot be found or
		// clicked until something activates them.
		pauseButton.continueButton.SetActive(false);
		pauseButton.replayButton.SetActive(false);
		Button("BackToMainMenuButton", typeof(BackToMainMenuButton), popup);
		Button("ShareButton", typeof(ShareScoreOnFacebook), popup);

		Make("BatteryIndicator", null, typeof(BatteryScript));
		// Each pass makes one battery and one obstacle. A battery's collider is a trigger worth
		// 10, so one pick-up raises the indicator to 10. An obstacle's collider is solid and
		// tagged Obstacle, so "hit Obstacle1" takes the collision path.
		for(int i = 1; i <= 2; i++)
		{
			BatteryPrefabScript battery = Make("Battery" + i, null, typeof(BatteryPrefabScript), typeof(BoxCollider)).GetComponent<BatteryPrefabScript>();
			battery.GetComponent<Collider>().isTrigger = true;
			battery.amount = 10;
			battery.batteryParticle = Make("BatteryParticle", battery.gameObject, typeof(ParticleSystem));
			Make("BatteryAnimationHolder", battery.gameObject, typeof(Animation));
			Make("Obstacle" + i, null, typeof(BoxCollider)).tag = "Obstacle";
		}
		// The save button is built under the initials popup, which carries an Animation of its
		// own.
		Button("SaveNameButton", typeof(SaveNameButton), Make("PopupInitials", null, typeof(Animation)));
	}
}
