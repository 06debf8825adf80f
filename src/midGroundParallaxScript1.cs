using UnityEngine;

public class midGroundParallaxScript1 : MonoBehaviour {
	
	public int MaxDist = 300;
	
	private int speed =1;
	public Transform thePlayer;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// Once 300 or more units from the player, the layer jumps 50 units along x toward the
		// player every frame until it is back in range.
		if ((Vector3.Distance(transform.position, thePlayer.position) >= MaxDist))
		{
			
			
			transform.Translate(new Vector3(transform.position.x > thePlayer.position.x ? -50f : 50f ,0 ,0));
			
			
		}
		
		// Same input gating as midGroundParallaxScript so the layers scroll together.
		if ((PlayerController.canMove) && (!AnimationScript1.lungeTimer) && (CameraController1.isTrackingPlayer))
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
