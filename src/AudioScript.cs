/*
 * Plays the FootSteps clip while A or D is held and PlayerController.curJumps is zero or below,
 * and stops it otherwise. playFootSteps is raised every such frame. PlayFootSteps then either
 * starts the clip or, when it is already playing, lowers the flag.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour {

	
	public bool playFootSteps;
	public AudioClip FootSteps;
	public bool isAirborn;
	
	void Start () {
		audio.clip = FootSteps;
	}
	

	void Update () {
		
		if(playFootSteps)
		{
			PlayFootSteps();
		}
		if ((Input.GetKey (KeyCode.A) || Input.GetKey (KeyCode.D)) && PlayerController.curJumps <= 0) 
		{
			playFootSteps = true;
		}
		else
		{
			audio.Stop ();
		}
	}
	
	void PlayFootSteps()
	{
		if(!audio.isPlaying)
		{
			audio.Play();
		}
		else
		{
			playFootSteps = false;
		}
	}
	
}
