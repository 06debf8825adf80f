/*
 * Plays a placement sound when Space is pressed, picking WhiteClip or BlackClip from
 * PlayerController's colour flags and playing it at volume 0.6.
 */
using UnityEngine;

public class FormTransformScript : MonoBehaviour
{
    public AudioClip WhiteClip;
    public AudioClip BlackClip;
    public AudioSource placeSource;
    
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	    CheckForInput();
	}

    void CheckForInput()
    {
        if (Input.GetKeyDown(KeyCode.Space) && PlayerController.isWhite == true)
        {
            placeSource = GetComponent<AudioSource>();
            placeSource.volume = 0.6f;
            placeSource.PlayOneShot(WhiteClip);
        }

        // This is a separate if rather than an else, so if both flags are true, both clips play on
        // the same press.
        if (Input.GetKeyDown(KeyCode.Space) && PlayerController.isBlack == true)
        {
            placeSource = GetComponent<AudioSource>();
            placeSource.volume = 0.6f;
            placeSource.PlayOneShot(BlackClip);
        }
    }
}
