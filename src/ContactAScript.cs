/*
 * When other code raises the static isSparks flag, plays one random contact clip and lowers the
 * flag again.
 */
using UnityEngine;

public class ContactAScript : MonoBehaviour {
	
	public static bool isSparks = false;
	public AudioClip[] contactStorage;
	public AudioSource contactSource;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(isSparks)
		{
		ContactAudio();
		}
	}
	
	void ContactAudio()
	{
		// The int Random.Range excludes its upper bound, so the index stays in range. An empty
		// array throws here. The clip stored on contactSource and the clip played are two separate
		// random picks.
		contactSource.clip = contactStorage[UnityEngine.Random.Range(0, contactStorage.Length)];
		audio.PlayOneShot(contactStorage[UnityEngine.Random.Range(0, contactStorage.Length)]);
	
		isSparks = false;	
	}
}
