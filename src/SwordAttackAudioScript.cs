using UnityEngine;

public class SwordAttackAudioScript : MonoBehaviour {
	
	public AudioClip slashClip;
	public AudioSource slashSource;
	
	private bool isSwordSlashing = false;
	
	void Start () {
		
		audio.clip = slashClip;
	}
	
	void Update () {
		
		CheckForInput();
		
		if(isSwordSlashing == true){
			
			SlashAudio();
		}
	}
	
	
	void CheckForInput () {
		
		// Holding the left mouse button only arms a slash while the player is white; any other
		// frame stops the sound and disarms it.
		if(Input.GetKey(KeyCode.Mouse0) && PlayerController.isWhite == true){
			
			isSwordSlashing = true;
		}
		else{
			audio.Stop();
			isSwordSlashing = false;
		}
	}
	
	void SlashAudio () {
		
		
		// Starts the clip only when nothing is playing, so holding the button does not restart it
		// mid-slash.
		if( !audio.isPlaying){
			
			audio.clip = slashClip;
			audio.Play();
		}
		else{
			isSwordSlashing = false;
		}
	}
}
