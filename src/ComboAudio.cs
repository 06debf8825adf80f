/*
 * Plays an announcer clip once when PlayerController.currentCombo equals 10 and another when it
 * equals 25. Each clip waits until the audio source is idle, then moves its threshold to 600 so it
 * does not fire again at the old value.
 */
using UnityEngine;

public class ComboAudio : MonoBehaviour {
	
	public static int killingCombo = 10;
	public static int killingCombo2 = 25;
	
	public AudioClip GODDLIKE;
	public AudioClip KILLINGSPREEE;
	
	private bool isKilling;
	private bool isGodlike;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (isKilling)
		{
			KillingSpree();
		}
		if (isGodlike)
		{
			GodLike();
		}
		
		// This is an exact equality check, so a combo that jumps past the threshold in one frame
		// never triggers it.
		if (PlayerController.currentCombo == killingCombo2 && !isGodlike)
		{
			isGodlike = true;
		}
		
		if (PlayerController.currentCombo == killingCombo && !isKilling)
		{
			isKilling = true;
		}
	
	}
	
	void KillingSpree()
	{
		// If the source is busy, the flag stays set and the clip is retried on the next frame.
		if(!audio.isPlaying)
		{
			audio.PlayOneShot(KILLINGSPREEE);
			
			isKilling = false;
			killingCombo = 600;
			
		}
	}
	
	void GodLike()
	{
		if(!audio.isPlaying)
		{
			audio.PlayOneShot(GODDLIKE);
			
			killingCombo2 = 600;
			isGodlike = false;
		}
	}
}
