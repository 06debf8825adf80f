/*
 * Plays a tick clip about once per second while CGameController.Timer is from 0 to 6, and draws a
 * small box whose skin depends on Timer.
 */
using UnityEngine;
using System.Collections;

public class TimerAudioScript : MonoBehaviour {
	
	public AudioClip TimerClip;
	public AudioSource TickSource;
	
	public Transform TimerTicker;
	
	private bool PlayAudio = false;
	
	private float tickGap = 1;
	
	public GUISkin mySkin;
	public GUISkin mySkin2;
	
	
	void Start () {
		
		
	}
	
	void Update () {
		
		// The overlapping windows together cover 0 to 6. StartCoroutine runs TimerTick up to its
		// first yield at once, which sets PlayAudio, so the later checks in this frame are
		// skipped.
		if (PlayAudio == false && CGameController.Timer <= 6 && CGameController.Timer >= 4)
		{
			PlaySound();
		}
		
		if (PlayAudio == false && CGameController.Timer <= 5 && CGameController.Timer >= 3)
		{
			PlaySound();
		}
		
		if (PlayAudio == false && CGameController.Timer <= 4 && CGameController.Timer >= 2)
		{
			PlaySound();
		}
		
		if (PlayAudio == false && CGameController.Timer <= 3 && CGameController.Timer >= 1)
		{
			PlaySound();
		}
		
		if (PlayAudio == false && CGameController.Timer <= 2 && CGameController.Timer >= 0)
		{
			PlaySound();
		}
	}
	
	void PlaySound()
	{
		StartCoroutine(TimerTick());
	}
	
	void OnGUI()
	{
		if(CGameController.startGameTimer == true)
			{
		
				if( CGameController.Timer > 6)
				{
				GUI.skin = mySkin;
					// On a 1920 by 1080 screen this box sits at about x 783.7, y 108 and measures
					// 60 by 49, since both sizes use integer division.
					GUI.Box(new Rect(Screen.width/2.45f, Screen.height*.10f, Screen.width/32, Screen.height/22), string.Empty);
				}
				
				if( CGameController.Timer < 6 && CGameController.Timer > 1)
				{
				GUI.skin = mySkin2;
				GUI.Box(new Rect(Screen.width/2.45f, Screen.height*.10f, Screen.width/32, Screen.height/22), string.Empty);
				}
			}
	}
	
	IEnumerator TimerTick () 
	{
		AudioSource.PlayClipAtPoint(TimerClip,transform.position);
		PlayAudio = true;
        yield return new WaitForSeconds(tickGap);
		PlayAudio = false;
    }
}
