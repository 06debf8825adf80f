/*
 * Plays levelStart once at start, starts themeSong 1.5 s after CGameController.startGameTimer
 * turns true, and plays GameOverClip once on game over.
 */
using UnityEngine;
using System.Collections;

public class audioStartTime : MonoBehaviour {
	
	public AudioClip levelStart;
	public AudioClip themeSong;
	public AudioSource start;
	private bool startyo;
	public AudioSource themeY;
	
	public AudioClip GameOverClip;
	
	private bool startThis;
	
	void Start () {
		
		startThis = false;
		
		AudioSource[] mysource;
		
		mysource = gameObject.GetComponents<AudioSource>();
		
		// Plays on the source set in the Inspector; only afterwards are start and themeY taken
		// from the first two AudioSource components, so at least two must be attached.
		start.PlayOneShot(levelStart);
			
		start = mysource[0];
		themeY = mysource[1];
		
		startyo = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(startyo == true && CGameController.startGameTimer == true)
		{
		StartCoroutine(PlaySoundAfterDelay(themeSong, 1.5f));
		startyo = false;
		}
		
		if(CGameController.isGameOver == true && startThis == false)
		{
			
			audio.clip = GameOverClip;
			
			audio.PlayOneShot(GameOverClip);
			
			start.loop = false;
			
			startThis = true;
		}
	}
	
	IEnumerator PlaySoundAfterDelay( AudioClip audioClip, float delay )
    {
	// A null clip ends the coroutine at once without waiting.
	if(audioClip == null)
	{
		yield break;
	}
	else
	{
        yield return new WaitForSeconds(delay);
        
        audio.clip = audioClip;
		
		start.loop = true;
		start.volume = .5f;
		
        audio.Play();
	}
    }
}
