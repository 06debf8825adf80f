/*
 * Shows a one-time pause dialog when an object tagged Player enters this trigger. While it is
 * open, OnGUI keeps time frozen and player movement blocked on every GUI pass. Pressing Continue
 * resumes play, resets Spawner1.spawnCreepWave, starts CGameController's timer and removes this
 * object.
 */
using UnityEngine;

public class EventOneScript1 : MonoBehaviour {

    public GUISkin mySkin;
    public GUISkin mySkin2;

    private bool isGUI;

    public GameObject script1;
    public GameObject script22;

    public AudioClip buttonPress;
    public AudioSource buttonSource;
    public AudioSource hoverSource;
    public AudioClip hoverButton;

    void Start () {

	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (isGUI)
        {
            Screen.showCursor = true;

        }

	}


    void OnTriggerEnter(Collider col)
    {
        // Only the tag is checked, and isGUI is never cleared here, so entering again while the
        // dialog is open changes nothing.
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

            // This is set again on every GUI pass, and the Continue button is the only place that
            // sets it back to 1.
            Time.timeScale = 0;

            //main box
            GUI.skin = mySkin;

            // Sizes scale with the screen: at 1920x1080 this box is 960x540 at (480, 90), and the
            // Continue button is 384x108 at (768, 720).
            GUI.Box(new Rect(Screen.width / 4f, Screen.height / 12f, (Screen.width/2), (Screen.height/2)), string.Empty);

            GUI.skin = mySkin2;

            GUI.Box(new Rect(Screen.width / 3.6125f, Screen.height / 8f, (Screen.width / 2.25f), (Screen.height / 3f)), string.Empty);

            //button 1
            if (GUI.Button(new Rect(Screen.width / 2.5f, Screen.height / 1.5f, (Screen.width / 5), (Screen.height / 10)), " Continue "))
            {
                Time.timeScale = 1;


                buttonSource = GetComponent<AudioSource>();
                buttonSource.PlayOneShot(buttonPress);

                Spawner1.spawnCreepWave = 0;

                PlayerController.canMove = true;

                Screen.showCursor = false;

                CGameController.startGameTimer = true;

                isGUI = false;

                // The click sound plays from this object's AudioSource, so the 0.25 s delay keeps
                // the object alive briefly after isGUI closes the dialog.
                Destroy(gameObject, 0.25f);
            }

            
        }

    }

}
