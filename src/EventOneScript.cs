/*
 * Shows a one-time popup when the player enters the trigger. OnGUI freezes time, locks movement
 * and draws two boxes with a Continue button. Continue restores time and movement, plays the
 * button sound, hides the cursor and removes the object.
 */
using UnityEngine;

public class EventOneScript : MonoBehaviour {
	
	public GameObject script1;
	public GameObject script22;
	
	public AudioClip buttonPress;
	public AudioSource buttonSource;
	public AudioSource hoverSource;
	public AudioClip hoverButton;
	
	public GUISkin mySkin;
	public GUISkin mySkin2;
	
	private bool isGUI;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (isGUI)
		{
			Screen.showCursor = true;
		}
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player")
		{
			isGUI = true;
		}
	}
	
	void OnGUI()
	{
		if (isGUI)
		{
			Screen.showCursor = true;
			PlayerController.canMove = false;
			// Time scale and movement are forced off on every GUI pass while the popup is open,
			// not just once.
			Time.timeScale = 0;
			
			GUI.skin = mySkin;
			GUI.Box(new Rect(Screen.width / 4f, Screen.height / 12f, Screen.width/2, Screen.height /2), "" );
			GUI.skin = mySkin2;
			GUI.Box(new Rect(Screen.width / 3.6125f, Screen.height / 8f, Screen.width/2.25f, Screen.height /3f), "");
			
		if(GUI.Button(new Rect(Screen.width/2.5f,Screen.height / 1.5f,Screen.width / 5,Screen.height / 10), " Continue "))
			{
				Time.timeScale = 1;
				// This replaces the assigned buttonSource with the AudioSource on this object.
				buttonSource = GetComponent<AudioSource>();
				buttonSource.PlayOneShot(buttonPress);
				PlayerController.canMove = true;
				Screen.showCursor = false;
				isGUI = false;
				// Because isGUI is already cleared, the object draws nothing during the 0.25 s
				// before it is destroyed.
				Destroy (gameObject, .25f);
			}
		}
	}

}
