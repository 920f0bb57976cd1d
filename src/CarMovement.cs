/*
 * Drives the player car forward at the shared GlobalVariables.speed and steers it between three
 * lanes from taps on the left or right half of the screen. Start reads the saved tutorial flag: on
 * a first run lane taps are ignored and distance counts from z 45. Update does nothing until
 * gameStarted, then steers, records distance and raises speed at fixed distance steps. An obstacle
 * collision stops the car, marks the run over and asks the pause button for the game-over popup.
 */
using UnityEngine;

public class CarMovement : MonoBehaviour
{
	public int lane;
	public float lanesDistance;
	public float smooth;
	public float newPosition_x;

	public float moveDelay;
	float nextMove;

	
	public float driveDistance;
	public bool dead;
	bool speedUpdated;
	public int speedUpDistance;
	public bool tutorial;
	int startPosition;
	Animator anim;


	// Use this for initialization
	void Start ()
	{
		speedUpdated = false;
		GlobalVariables.gameStarted = false;
		lane = 0;
		dead = false;
		newPosition_x = 0;
		GlobalVariables.speed = 0;
		anim = GetComponentInChildren<Animator>();
		if(PlayerPrefs.GetInt("Tutorial") == 1)
		{
			tutorial = false;
		}
		else
		{
			tutorial = true;
		}
		if(tutorial)
		{
			startPosition = 45;
		}
		else
		{
			startPosition = 0;
		}
	}
	
	void FixedUpdate()
	{
		transform.Translate(Vector3.forward * GlobalVariables.speed * Time.deltaTime);
	}

	void MoveCar()
	{
		// moveDelay spaces accepted taps; lane stays within -1..1, so a right tap in lane 1 only
		// resets the timer.
		if(Input.GetMouseButtonDown(0) && Time.time>nextMove && !tutorial)
		{
			nextMove = Time.time + moveDelay;
			if(Input.mousePosition.x > Screen.width / 2)
			{
				if(lane < 1)
				{
					lane++;
					anim.Play("CarTurnRight");
					if(SoundManager.sound)
						SoundManager.carTurnSound.audio.Play();
				}
			}
			else
			{
				if(lane >-1)
				{
					lane--;
					anim.Play("CarTurnLeft");
					if(SoundManager.sound)
						SoundManager.carTurnSound.audio.Play();
				}
			}
			if(lane <= -1)
			{
				newPosition_x = -lanesDistance;
			}
			else if(lane == 0)
			{
				newPosition_x = 0;
			}
			else
			{
				newPosition_x = lanesDistance;
			}
		}
		// Lerp covers smooth * deltaTime of the remaining gap each frame; with smooth 10 and 0.02
		// s that is 20%, so the car eases into its lane.
		float newXposition = Mathf.Lerp(transform.position.x,  newPosition_x, smooth * Time.deltaTime);
		Vector3 newPosition = transform.position;
		newPosition.x = newXposition;
		transform.position = newPosition;
	}

	void ChangeSpeed(float speedUp)
	{
		if(GlobalVariables.speed < 25)
		{
			GlobalVariables.speed += speedUp;
		}
	}

	void OnCollisionEnter(Collision col)
	{
		if(col.collider.tag == "Obstacle")
		{
			
			Handheld.Vibrate();
			GlobalVariables.speed = 0;
			dead = true;
			GlobalVariables.gameOver = true;
			GetComponent<CarMovement>().enabled = false;
			transform.Find("CarCrash").particleSystem.Play();
			transform.Find("CarCrashFloor").particleSystem.Play();
			anim.SetTrigger("GameOver");
			if(GameObject.Find("InGameButtons") != null)
			{
				GameObject.Find("PauseButton").GetComponent<PauseButton>().GameOver();
				GameObject.Find("InGameButtons").SetActive(false);
			}
		}
	}

	void UpdateSpeed()
	{
		if(GlobalVariables.speed < 25)
		{
			GlobalVariables.speed++;
			speedUpdated = true;
		}
	}
	// Update is called once per frame
	void Update ()
	{
		if(!GlobalVariables.gameStarted)
		{
			return;
		}
		MoveCar();
		// The tutorial ends for good once the car reaches startPosition
		if(tutorial && transform.position.z >= startPosition)
		{
			tutorial = false;
			PlayerPrefs.SetInt("Tutorial", 1);
		}
		if(!dead && !tutorial)
		{
			// Only z is cast to int before the subtraction; in a tutorial run z 145.7 gives 145 -
			// 45 = 100.
			GlobalVariables.driveDistance = (int)transform.position.z-startPosition;
		}
		if(dead)
		{
			GlobalVariables.speed = 0;
			GetComponent<CarMovement>().enabled = false;
			rigidbody.AddForce(Vector3.forward * 500);
			if(GameObject.Find("InGameButtons") != null)
			{
				GameObject.Find("InGameButtons").SetActive(false);
			}
		}
		// speedUpDistance must be non-zero. With 100, distance 100 adds 1 to speed and sets the
		// flag, and distance 105 (remainder 5) clears it. Distance 200 then adds again, up to 25.
		if((GlobalVariables.driveDistance % speedUpDistance) == 0 && !speedUpdated)
		{
			UpdateSpeed();
		}
		else if((GlobalVariables.driveDistance % speedUpDistance - 5) == 0)
		{
			speedUpdated = false;
		}


	}
}
