/*
 * Runs the main menu as a small state machine of bool flags. The flow goes from the start screen
 * to three tutorial pages and then loads level 1. Versus loads level 2, and Quit exits the
 * application. On each page, the X button returns to the start screen. Start undoes a pause left
 * over from earlier play, shows the cursor, clears CGameController.isGameOver, and starts the menu
 * music after a delay.
 */
using UnityEngine;
using System.Collections;

public class MainMenuController : MonoBehaviour {

    public GUISkin mySkin;//main box
    public GUISkin mySkin2;//tutorial bg 1
    public GUISkin mySkin3;//bg for start screen
    public GUISkin mySkin4;//tutorial move bg 2
    public GUISkin mySkin5;//tutorial bg 3
    public GUISkin mySkin6;//tutorial bg 4

    public AudioClip menuSong;
    public AudioClip buttonPress;
    public AudioSource menuSource;
    public AudioSource buttonSource;
    public AudioSource hoverSource;
    public AudioClip hoverButton;


    //if tutorial dude is true, pull it up, etc
    private bool isTutorial;
    /// <summary>
    /// Together with isTutorial, these mark which tutorial page is showing. Each Continue or X
    /// button sets all three explicitly.
    /// </summary>
    private bool isTutorial1;
    private bool isTutorial2;

    private bool isStart = true;

    // Use this for initialization
	void Start () {
        // A dialog in an earlier scene may have left the time scale at 0, so this restores normal
        // time for the menu.
        Time.timeScale = 1;

        StartCoroutine(PlaySoundAfterDelay(menuSong, 1.125f));

        Screen.showCursor = true;

        CGameController.isGameOver = false;
            
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Does nothing if the clip is null. Otherwise it waits for the delay, then puts menuSong on
    /// this object's audio component and plays it, setting looping and full volume on menuSource.
    /// </summary>
    IEnumerator PlaySoundAfterDelay(AudioClip audioClip, float delay)
    {
        if (audioClip == null)
        {
            yield break;
        }

        yield return new WaitForSeconds(delay);
        audio.clip = menuSong;
        menuSource.loop = true;
        menuSource.volume = 1;
        audio.Play();

    }

    void OnGUI()
    {
        if (isStart)
        {
            GUI.skin = mySkin3;

            GUI.Box(new Rect(Screen.width / 50f, Screen.height / 50f, Screen.width / 4.25f, Screen.height / 6.5f), string.Empty);


            //start
            GUI.skin = mySkin;

            //title
            GUI.Box(new Rect(Screen.width / 2f, Screen.height / 18f, Screen.width / 4.25f, (Screen.height / 5)), string.Empty);


            // GUI.Button is called first, so the button is always drawn, and the flag test only
            // gates its action. Because Start clears isStart, the Versus and Quit tests below
            // cannot also fire in the same pass.
            if (GUI.Button(new Rect(Screen.width / 2.5f, Screen.height / 1.5f, (Screen.width / 5), (Screen.height / 10)), "Start Game")
            && isStart == true)
            {
                

                // This replaces the inspector-assigned buttonSource with the AudioSource on this
                // object, and every button below does the same.
                buttonSource = GetComponent<AudioSource>();
                buttonSource.PlayOneShot(buttonPress);

                isTutorial = true;
                isStart = false;
            }

            if (GUI.Button(new Rect(Screen.width / 2.5f, Screen.height / 1.3f, (Screen.width / 5), (Screen.height / 10)), "Versus")
            && isStart == true)
            {


                buttonSource = GetComponent<AudioSource>();
                buttonSource.PlayOneShot(buttonPress);

                Application.LoadLevel(2);

            }
            //press quit to quit game
            if (GUI.Button(new Rect(Screen.width / 2.5f, Screen.height / 1.145f, (Screen.width / 5), (Screen.height / 10)), "Quit Game")
            && isStart == true)
            {

                buttonSource = GetComponent<AudioSource>();
                buttonSource.PlayOneShot(buttonPress);
                
                Application.Quit();
            }
        }

        // The blocks are checked in order within one OnGUI call. A flag set by a button above
        // therefore draws its page in the same pass.
        if (isTutorial)
        {
            isStart = false;
            //main box
            GUI.skin = mySkin2;

            // Every tutorial page uses this layout. At 1920x1080 the background is 1280x864 at
            // (320, 54), and the text box is 768x720 at about (582, 108). The Continue button is
            // 384x108 at (768, 864), and the X button is 64x54 at about (334, 67.5).
            GUI.Box(new Rect(Screen.width / 6f, Screen.height / 20f, (Screen.width / 1.5f), (Screen.height / 1.25f)), string.Empty);

            //text
            GUI.skin = mySkin4;

            GUI.Box(new Rect(Screen.width / 3.3f, Screen.height / 10f, (Screen.width / 2.5f), (Screen.height/1.5f)), string.Empty);

            if (GUI.Button(new Rect(Screen.width / 2.5f, Screen.height / 1.25f, (Screen.width / 5), (Screen.height / 10)), "Continue")
            && isTutorial == true)
            {
                isTutorial1 = true;
                isTutorial = false;
                isTutorial2 = false;
                
                buttonSource = GetComponent<AudioSource>();
                buttonSource.PlayOneShot(buttonPress);
            }

            // X closes whichever tutorial page is open, clears all tutorial flags, and shows the
            // start screen again.
            if (GUI.Button(new Rect(Screen.width / 5.75f, Screen.height / 16f, (Screen.width / 30), (Screen.height / 20)), "X"))
            {
                buttonSource = GetComponent<AudioSource>();
                buttonSource.PlayOneShot(buttonPress);
                
                isTutorial = false;
                isTutorial1 = false;
                isTutorial2 = false;
                isStart = true;
            }
            
        }

        if (isTutorial1)
        {
            
            //main box
            GUI.skin = mySkin2;

            GUI.Box(new Rect(Screen.width / 6f, Screen.height / 20f, (Screen.width / 1.5f), (Screen.height / 1.25f)), string.Empty);

            //text
            GUI.skin = mySkin5;

            GUI.Box(new Rect(Screen.width / 3.3f, Screen.height / 10f, (Screen.width / 2.5f), (Screen.height / 1.5f)), string.Empty);

            // This leads to the last page, where Continue leaves the menu instead of advancing.
            if (GUI.Button(new Rect(Screen.width / 2.5f, Screen.height / 1.25f, (Screen.width / 5), (Screen.height / 10)), "Continue")
            && isTutorial1 == true)
            {
                buttonSource = GetComponent<AudioSource>();
                buttonSource.PlayOneShot(buttonPress);

                isTutorial1 = false;
                isTutorial = false;
                isTutorial2 = true;
            }

            if (GUI.Button(new Rect(Screen.width / 5.75f, Screen.height / 16f, (Screen.width / 30), (Screen.height / 20)), "X"))
            {
                buttonSource = GetComponent<AudioSource>();
                buttonSource.PlayOneShot(buttonPress);

                isTutorial = false;
                isTutorial1 = false;
                isTutorial2 = false;
                isStart = true;
            }

        }

        if (isTutorial2)
        {
            //main box
            GUI.skin = mySkin2;

            GUI.Box(new Rect(Screen.width / 6f, Screen.height / 20f, (Screen.width / 1.5f), (Screen.height / 1.25f)), string.Empty);

            //text
            GUI.skin = mySkin6;

            GUI.Box(new Rect(Screen.width / 3.3f, Screen.height / 10f, (Screen.width / 2.5f), (Screen.height / 1.5f)), string.Empty);

            if (GUI.Button(new Rect(Screen.width / 2.5f, Screen.height / 1.25f, (Screen.width / 5), (Screen.height / 10)), "Continue")
            && isTutorial2 == true)
            {
                buttonSource = GetComponent<AudioSource>();
                buttonSource.PlayOneShot(buttonPress);
                
                // The scene changes with the menu flags still set, so this page stays on screen
                // until the load takes effect.
                Application.LoadLevel(1);
            }

            if (GUI.Button(new Rect(Screen.width / 5.75f, Screen.height / 16f, (Screen.width / 30), (Screen.height / 20)), "X"))
            {
                buttonSource = GetComponent<AudioSource>();
                buttonSource.PlayOneShot(buttonPress);

                isTutorial = false;
                isTutorial1 = false;
                isTutorial2 = false;
                isStart = true;
            }
        }
        

    }

}
