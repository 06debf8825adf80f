/*
 * Runs a tutorial in three stages, each gated on kill counts. Reaching a target destroys a wall,
 * and counting the stage raises enemyTutKills2, zeroes enemyTutKills and flashes an arrow box for
 * four seconds.
 */
using UnityEngine;
using System.Collections;

public class TutCounterScript : MonoBehaviour {
	
	public static int enemyTutKills = 0;
	public int enemyTutKills2 = 0;
	
	public GameObject theWall1;
	public GameObject theWall2;
	public GameObject theWall3;
	
	public GUISkin mySkin;
	
	private bool startArrowTimer = true;
	private float arrowTime = 8f;
	private float arrowTimed;
	private float flashTime = .5f;
	
	private bool isGUI;
	
	private bool StartCounts;

	// Use this for initialization
	void Start () {
		
		enemyTutKills = 0;
		enemyTutKills2 = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{			
		// The arrow timer runs for 8 s after each restart and then stops and clears.
		if(arrowTimed >= arrowTime)
		{
			startArrowTimer = false;
			arrowTimed = 0f;
		}
		
		if(startArrowTimer == true)
		{
			arrowTimed += Time.deltaTime;
		}
		
		if(startArrowTimer == false)
		{
			arrowTimed = 0f;
		}
		
		// CheckForCounts only acts if StartCounts was already true from an earlier frame, so the
		// first stage is counted one frame after two kills. enemyTutKills2 picks the target: 0 and
		// 1 need 2 kills, and 2 needs 4.
		if(enemyTutKills == 2 && enemyTutKills2 == 0)
		{
			CheckForCounts();
			StartCounts = true;
			startArrowTimer = true;
			Destroy(theWall1.gameObject);
		}
		
		if(enemyTutKills2 == 1 && enemyTutKills == 2)
		{
			CheckForCounts();
			StartCounts = true;
			startArrowTimer = true;
			Destroy(theWall2.gameObject);
		}
		
		if(enemyTutKills == 4 && enemyTutKills2 == 2)
		{
			CheckForCounts();
			StartCounts = true;
			startArrowTimer = true;
			Destroy(theWall3.gameObject);
		}
	}
	void CheckForCounts()
	{
		if(StartCounts == true)
		{
		enemyTutKills2++;
		StartCoroutine(ArrowFlash());
		enemyTutKills = 0;
		StartCounts = false;
		}

	} 
	/// <summary>
	/// Runs four on/off cycles of flashTime 0.5 s, so the box shows for 2 s out of 4 s.
	/// </summary>
	IEnumerator ArrowFlash()
	{		
			isGUI = true;
			yield return new WaitForSeconds(flashTime);
			isGUI = false;
			yield return new WaitForSeconds(flashTime);
			isGUI = true;
			yield return new WaitForSeconds(flashTime);
			isGUI = false;
			yield return new WaitForSeconds(flashTime);
			isGUI = true;
			yield return new WaitForSeconds(flashTime);
			isGUI = false;
			yield return new WaitForSeconds(flashTime);
			isGUI = true;
			yield return new WaitForSeconds(flashTime);
			isGUI = false;
	}	
	void OnGUI()
	{
		if(isGUI)
		{
		GUI.skin = mySkin;
		GUI.Box(new Rect(Screen.width/1.2f, Screen.height/10, Screen.width/15, Screen.height/7.5f), string.Empty);
		}
	}	
}
