/*
 * Eases the camera toward a point offset from the player while isTrackingPlayer is set. When
 * tracking is off and isWallSpawn is raised, it snaps to the player's x at a fixed height and
 * depth, spawns the two wall prefabs and clears the flag. Both flags are static and are also read
 * by BGSkyline and set from CGameController.
 */
using UnityEngine;

public class CameraController1 : MonoBehaviour {
	
	public Transform target;
	public int speed = 2;
	private float movementX;
	private float movementY;
	private float movementZ;
	private float offsetX = 3;
	private float offsetY = 2;
	private float maximumDistance = 5;

	public static bool isTrackingPlayer;
	public static bool isWallSpawn = false;
	
	public Transform thePlayer;
	public GameObject player;
	public GameObject theWalls;
	public GameObject theWalls2;
	public Transform theWallSpawn;
	public Transform theWallSpawn2;
	
	public float playerVelocity = 10;
	
	// Use this for initialization
	void Start () {
		isTrackingPlayer = true;
	}
	
	void LateUpdate() {
	
	}
	
	void FixedUpdate () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
	if (isTrackingPlayer){
		// The factor works out to 5 × the gap per second. For example, a 2-unit gap moves the
		// camera at 10 units/s, and the speed falls as the gap shrinks.
		movementX = (player.transform.position.x + offsetX - transform.position.x)/maximumDistance * .25f;
		movementY = (player.transform.position.y + offsetY - transform.position.y) / maximumDistance * .25f;
		
		
		transform.position += new Vector3 (movementX  * 100 * Time.deltaTime, movementY * 100 * Time.deltaTime, 0f);
		}
		else if(isWallSpawn){
			transform.position = new Vector3(player.transform.position.x, 4.023782f, -10.01426f);
			
			Instantiate(theWalls, theWallSpawn.transform.position, theWallSpawn.transform.rotation);
			Instantiate(theWalls2, theWallSpawn2.transform.position, theWallSpawn2.transform.rotation);
			isWallSpawn = false;
		}
	}
	
	void CheckForInput()
	{
		
	}
}
