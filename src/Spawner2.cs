/*
 * Same moving spawner as Spawner1, with MaxDist 45. Both spawn checks read and increment
 * Spawner1.spawnCreepWave rather than this class's own static field, so its spawns count toward
 * the cap shared with Spawner1 and Spawner3.
 */
using UnityEngine;

public class Spawner2 : MonoBehaviour {
	
	public GameObject[] myEnemy;
	
	public Transform myGame;
	public Transform myObjective;
	public Transform thePlayer;
	private float timer;
	public static int spawnCreepWave = 0;
	
	public int MaxDist = 45;
	public int speed = 30;
	public int speed2 = 30;
	
	public float spawnTime = 2f;
	
	void Start() {
		
	}
	
	// Update is called once per frame
	void Update () {
		// With speed and speed2 both 30 and a 0.02 s frame, each move is 0.6 units along local x,
		// with the sign chosen by this distance test.
		if (Vector3.Distance(transform.position, thePlayer.position) >= MaxDist)
		{
			transform.Translate(new Vector3(-speed2*Time.deltaTime, 0f, 0f));
		}
		if (Vector3.Distance(transform.position, thePlayer.position) <= MaxDist)
		{
			transform.Translate(new Vector3(speed*Time.deltaTime , 0f, 0f));
		}
		
		
		timer += Time.deltaTime;
		// The timer belongs to this spawner, so spawners with the same spawnTime can spawn in the
		// same frame; only the shared count limits the total.
		if(timer > spawnTime && Spawner1.spawnCreepWave <= 4 && CGameController.spawnAmountCounter <= 1)
		{
			timer = 0f;
			
			int rand = Random.Range(0, myEnemy.Length);
			
			// Needs four entries in myEnemy, in this order of components. Setting thePlayer on the
			// prefabs first makes this copy and later ones start with myObjective as their target.
			genericWhiteGround myGWGround = myEnemy[0].GetComponent<genericWhiteGround>();
			genericWhiteAir myGWAir = myEnemy[1].GetComponent<genericWhiteAir>();
			genericBlackAir myGBAir = myEnemy[2].GetComponent<genericBlackAir>();
			genericBlack myGBlack = myEnemy[3].GetComponent<genericBlack>();
			
			myGWGround.thePlayer = myObjective;
			myGWAir.thePlayer = myObjective;
			myGBAir.thePlayer = myObjective;
			myGBlack.thePlayer = myObjective;
			// The copy takes the prefab's own rotation and this spawner's current position, which
			// keeps moving between spawns.
			Instantiate(myEnemy[rand], transform.position, myEnemy[rand].transform.rotation);
			
			Spawner1.spawnCreepWave++;
		}
		
		if(timer > spawnTime && Spawner1.spawnCreepWave <= 7 && CGameController.spawnAmountCounter == 2)
		{
			timer = 0f;
			
			int rand = Random.Range(0, myEnemy.Length);
			
			genericWhiteGround myGWGround = myEnemy[0].GetComponent<genericWhiteGround>();
			genericWhiteAir myGWAir = myEnemy[1].GetComponent<genericWhiteAir>();
			genericBlackAir myGBAir = myEnemy[2].GetComponent<genericBlackAir>();
			genericBlack myGBlack = myEnemy[3].GetComponent<genericBlack>();
			
			myGWGround.thePlayer = myObjective;
			myGWAir.thePlayer = myObjective;
			myGBAir.thePlayer = myObjective;
			myGBlack.thePlayer = myObjective;
			Instantiate(myEnemy[rand], transform.position, myEnemy[rand].transform.rotation);
			
			Spawner1.spawnCreepWave++;
		}
	}
}
