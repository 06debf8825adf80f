/*
 * Slides a background layer against A/D input at 1.9 units per second for parallax, but only while
 * the player can move, no lunge is active and the camera is tracking the player.
 */
using UnityEngine;

public class midGroundParallaxScript : MonoBehaviour {
	
	private int speed =1;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if ((PlayerController.canMove)  && (!AnimationScript1.lungeTimer) && (CameraController1.isTrackingPlayer))
		{
			CheckForInput();
		}
		
	}
	
	void CheckForInput()
	{
		if (Input.GetKey(KeyCode.A)) 
			{
			transform.Translate(new Vector3(speed * 1.9f * Time.deltaTime, 0,0));
			}
		if (Input.GetKey(KeyCode.D)) 		
			{
			
			transform.Translate(new Vector3(-speed * 1.9f * Time.deltaTime, 0,0));	
			
			
			}
	}
}
