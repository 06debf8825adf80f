using UnityEngine;

public class dude : MonoBehaviour {
	
	public Transform thePlayer;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Turns to face the player's current position every frame; thePlayer must be assigned.
		transform.LookAt(thePlayer);
		
	}
}
