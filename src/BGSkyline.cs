/*
 * Moves the skyline backdrop toward a point offset from the player, easing like the camera, while
 * the camera is tracking. During a wall spawn it snaps to the player's x at a fixed height and
 * depth.
 */
using UnityEngine;

public class BGSkyline : MonoBehaviour {
	
	public Transform target;
	public float speed = 2.25f;
	private float movementX;
	private float movementY;
	private float movementZ;
	private float offsetX = 3;
	private float offsetY = 2;
	private float maximumDistance = 6;
	public GameObject player;

	void Start () {
	
	}
	

	void Update () {
		
		if(CameraController1.isTrackingPlayer){
		// The step is proportional to the gap. For example, with the player at x 10 and the
		// skyline at x 7, (10 + 3 − 7) / 6 × 0.25 = 0.25, which becomes 25 units/s through the
		// ×100 below and slows as the gap closes.
		movementX = (player.transform.position.x + offsetX - transform.position.x)/maximumDistance * .25f;
		movementY = (player.transform.position.y + offsetY - transform.position.y) / maximumDistance * .25f;
		
		
		transform.position += new Vector3 (movementX  * 100 * Time.deltaTime, movementY * 100 * Time.deltaTime, 0f);
		}
		else
		if(CameraController1.isWallSpawn){
			transform.position = new Vector3(player.transform.position.x, 5.216228f, 82.79401f);
		}
	}
}
