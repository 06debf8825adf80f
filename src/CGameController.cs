/*
 * Runs a round. A static Timer counts down once the spawners are activated, OnGUI draws the clock,
 * the pause and game-over menus, and a colour indicator. Every time TheEvent.levelCounter reaches
 * 10, it raises the wall spawn and escalates the creep spawners. The object also turns toward the
 * player each frame and advances on it. Enemies, floor and mid-ground pieces that leave its
 * trigger are destroyed. Much of its state is static and shared with PlayerController,
 * CameraController1, Spawner1 and TheEvent.
 */
using UnityEngine;

public class CGameController : MonoBehaviour {

	public Transform thePlayer;
	public Transform myObjective;
	
	public GameObject script1;
	public GameObject script22;
	public GameObject creepSpawner;
	public GameObject creepSpawner2;
	
	public Transform cSpawn;
	
	public GUIText TimeCounter;
	public GUIText scoreCounter;
	
	public GUISkin mySkin;
	public GUISkin mySkin2;
	public GUISkin mySkin3;
	public GUISkin mySkin4;
	
	public AudioClip buttonPress;
	public AudioSource buttonSource;
	
	public int speed = 20;
	
	public int creepSpawnerCounter;
	public static int spawnAmountCounter;
	
	/// <summary>
	/// Static, so the value outlasts a level load. Start does not reset it, but the Restart and
	/// Main Menu buttons set it to 60.
	/// </summary>
	public static float Timer = 61;
	public static bool isStart;
	private bool isSpawnCreepSpawn;
	private bool isPaused;
	public static bool isGameOver;
	public static bool startGameTimer;
	public static bool pounderSpawn;

	// Use this for initialization
	void Start () {
		// Shared statics are cleared here so a reloaded scene starts with no kills, no timer
		// running and no pause or game over.
		TheEvent.levelCounter = 0;
		TutCounterScript.enemyTutKills = 0;
		mySkin2.box.normal.textColor = Color.black;
		spawnAmountCounter = 0;
		startGameTimer = false;
		script1.active = false;
		script22.active = false;
		Time.timeScale = 1f;
		PlayerController.canMove = true;
		isPaused = false;
		isStart = false;
		isGameOver = false;
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// The clock text turns red only while more than 1 and less than 6 seconds remain.
		if (Timer < 6f && Timer > 1f)
		{
			mySkin2.box.normal.textColor = Color.red;
		}
		else
		{
			mySkin2.box.normal.textColor = Color.black;
		}
		
		
		if (isSpawnCreepSpawn)
		{
			CheckForCreepSpawn();
		}
		
		// The counter is reset to 0, so each further 10 triggers another wall spawn and another
		// spawner escalation.
		if (TheEvent.levelCounter == 10)
		{
			CameraController1.isWallSpawn = true;

			
			pounderSpawn = true;
			
			creepSpawnerCounter++;
			isSpawnCreepSpawn = true;
			
			TheEvent.levelCounter = 0;
		}
		
		// While this flag is set, both spawner objects are enabled every frame and isStart starts
		// the countdown.
		if (startGameTimer)
		{
			ActivateSpawners();
		}
		
		if(Input.GetKeyDown (KeyCode.Escape))
		{
			isPaused = true;
		}
		
		// The object faces the player and moves toward it at speed units per second, 20 by
		// default.
		transform.LookAt(thePlayer);
		transform.position += transform.forward * speed * Time.deltaTime;
		
		if(isStart)
		{
			Timer -= Time.deltaTime;
		}
		
		if (PlayerController.remainingHealth <= 0)
		{
			GameOver();
		}
		
		// The timer is clamped at 0 and stopped, so the game-over menu keeps showing 0:00.
		if (Timer <= 0)
		{
			Screen.showCursor = true;
			GameOver();
			Timer = 0;
			isStart = false;
		}

	}
	
	
	/// <summary>
	/// The first escalation enables creepSpawner and the second enables creepSpawner2. For any
	/// other count nothing is enabled and the flag stays set.
	/// </summary>
	void CheckForCreepSpawn()
	{
		if (creepSpawnerCounter == 1)
		{
			creepSpawner.active = true;
			isSpawnCreepSpawn = false;
			spawnAmountCounter = 1;
		}
		if (creepSpawnerCounter == 2)
		{
			creepSpawner2.active = true;
			isSpawnCreepSpawn = false;
			spawnAmountCounter = 2;
		}
	}
	
	void OnGUI()
	{
		
		
	
		
		if (startGameTimer)
		{
			// For example, with Timer at 61.4, minutes = 1 and seconds = FloorToInt(1.4) = 1,
			// which displays "1:01".
			int minutes = Mathf.FloorToInt(Timer / 60.0f);
			int seconds = Mathf.FloorToInt(Timer - minutes * 60);
			TimeCounter.text = string.Format("{0:0}:{1:00}", minutes, seconds);
			
			GUI.skin = mySkin2;
			GUI.Box(new Rect(Screen.width / 2.25f ,Screen.height * .1f,Screen.width/9,Screen.height / 20), TimeCounter.text);
				
		}
		
		if (isGameOver)
		{
			// GameOver only sets flags. Freezing time, showing the menu and stopping the timer
			// display all happen here on each GUI pass.
			startGameTimer = false;
			Time.timeScale = 0;
			Screen.showCursor = true;
			GUI.skin = mySkin;
			GUI.Box(new Rect(Screen.width / 4f, Screen.height / 12f, Screen.width/2, Screen.height /2), "" );
			
			if(GUI.Button(new Rect(Screen.width/2.5f,Screen.height / 1.5f,Screen.width / 5,Screen.height / 10), "Restart Game"))
			{
				isGameOver = false;
				Time.timeScale = 1;
				Timer = 60;
				PlayerController.canMove = true;
				// Restart reloads scene index 1 and Main Menu loads scene index 0. Both restore
				// the time scale, because it is left at 0 while the menu is open.
				Application.LoadLevel(1);
			}
			
			if(GUI.Button (new Rect(Screen.width/2.5f, Screen.height / 1.25f, Screen.width /5, Screen.height/10),"Main Menu"))
			{
				Time.timeScale = 1;
				isGameOver = false;
				Timer = 60;
				Application.LoadLevel(0);
			}
			
			GUI.skin = mySkin2;
			scoreCounter.text = " New Score  : " + PlayerController.currentScore;
			GUI.Box(new Rect(Screen.width / 3f ,Screen.height / 50f, Screen.width/3,Screen.height / 10), scoreCounter.text);
			
		}
		
		// Escape only sets isPaused. This block locks movement and freezes time until Resume or
		// Main Menu clears it.
		if (isPaused)
		{
			PlayerController.canMove = false;
			Time.timeScale = 0;
			GUI.skin = mySkin;
			GUI.Box(new Rect(Screen.width / 4f, Screen.height / 12f, Screen.width/2, Screen.height /2), "" );
			
			if(GUI.Button(new Rect(Screen.width/2.5f,Screen.height / 1.5f,Screen.width / 5,Screen.height / 10), "Resume"))
			{
				Time.timeScale = 1;
				isPaused = false;
				PlayerController.canMove = true;
			}
			
			if(GUI.Button (new Rect(Screen.width/2.5f, Screen.height / 1.25f, Screen.width /5, Screen.height/10),"Main Menu"))
			{
				Timer = 60f;
				isPaused = false;
				PlayerController.canMove = true;
				Time.timeScale = 1;
				Application.LoadLevel(0);
			}
			
			Screen.showCursor = true;
		}
		
		// The indicator box uses skin 3 when the player is white and skin 4 otherwise.
		if (PlayerController.isWhite)
		{
			GUI.skin = mySkin3;
			GUI.Box(new Rect(Screen.width / 40f, Screen.height / 4f, Screen.width / 11, Screen.height / 8f),"");
		}
		else
		{
			GUI.skin = mySkin4;
			GUI.Box(new Rect(Screen.width / 40f, Screen.height / 4f, Screen.width / 11, Screen.height / 8f),"");
		}
	}

	void OnTriggerExit (Collider col)
	{
		// A creep of either colour that leaves the trigger is counted off Spawner1.spawnCreepWave
		// before it is destroyed.
		if (col.tag == "WhiteEnemy")
		{
			Spawner1.spawnCreepWave--;
			Destroy (col.gameObject);
		}
		
		if (col.tag == "BlackEnemy")
		{
			Spawner1.spawnCreepWave--;
			Destroy (col.gameObject);
		}
		
		if (col.tag == "Floor")
		{
			Destroy (col.gameObject);
		}
		
		if (col.tag == "MidGround")
		{
			Destroy (col.gameObject);
		}
	}
	
	void GameOver()
	{
		Screen.showCursor = true;
		PlayerController.canMove = false;
		isGameOver = true;
	}
	

	void ActivateSpawners()
	{
		script1.active = true;
		script22.active = true;
		isStart = true;
	}
	
}
