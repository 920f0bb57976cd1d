/*
 * Follows the player on z only, keeping the camera's starting z offset while its own x and y stay
 * as they are.
 */
using UnityEngine;

public class CameraTracksPlayer : MonoBehaviour
{ 
	public GameObject player;
	private Vector3 offset;
	
	
	void Awake ()
	{
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	void Start ()
	{
		offset = transform.position;
	}
	
	void LateUpdate ()
	{
		Vector3 newPosition = transform.position;
		newPosition.z = player.transform.position.z + offset.z;
		transform.position = newPosition;
	}
}
