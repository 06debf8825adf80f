/*
 * Moves like the other spawners, with MaxDist 40, but spawns only on request. When
 * CGameController.pounderSpawn is set and more than spawnTime has passed, it clears the flag,
 * stops CameraController1 from tracking the player and instantiates one random myEnemy prefab
 * aimed at myObjective.
 */
using UnityEngine;

public class Spawner4 : MonoBehaviour {
	
	public GameObject[] myEnemy;
	
	public Transform myGame;
	public Transform myObjective;
	public Transform thePlayer;
	private float timer;
	public static int spawnCreepWave = 0;
	
	public int MaxDist = 40;
	public int speed = 30;
	public int speed2 = 30;
	
	public float spawnTime = 2f;
	
	void Start() {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Vector3.Distance(transform.position, thePlayer.position) >= MaxDist)
		{
			transform.Translate(new Vector3(-speed2*Time.deltaTime, 0f, 0f));
		}
		if (Vector3.Distance(transform.position, thePlayer.position) <= MaxDist)
		{
			transform.Translate(new Vector3(speed*Time.deltaTime , 0f, 0f));
		}
		
		
		timer += Time.deltaTime;
		// The timer is only reset after a spawn, so a request raised after 2 s of idling is served
		// on the first frame.
		if(timer > spawnTime && CGameController.pounderSpawn == true)
		{
			CGameController.pounderSpawn = false;
			CameraController1.isTrackingPlayer = false;
			int rand = Random.Range(0, myEnemy.Length);
			
			genericPounderBlack myGPBlackC = myEnemy[0].GetComponent<genericPounderBlack>();
			genericPounderBlack myGPBlack = myEnemy[1].GetComponent<genericPounderBlack>();
			
			myGPBlackC.thePlayer = myObjective;
			myGPBlack.thePlayer = myObjective;
			Instantiate(myEnemy[rand], transform.position, myEnemy[rand].transform.rotation);
			
			timer = 0f;
		}

	}
}
