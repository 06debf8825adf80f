/*
 * Keeps a spawner hovering around MaxDist from the player along its local X axis. Every spawnTime
 * seconds it creates a random enemy from myEnemy at its own position. Spawning is limited by the
 * static wave counter on Spawner1, which every spawner shares, and by the phase in
 * CGameController.spawnAmountCounter.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
	public GameObject[] myEnemy;
	public Transform myObjective;
	public Transform thePlayer;
	float timer;
	
	public int MaxDist = 30;
	public int speed = 30;
	public int speed2 = 30;
	public float spawnTime = 2;
	
	
	void Start () {
		
	}
	
	void Update () {
		// When the distance is exactly MaxDist both moves run.
		if(Vector3.Distance(transform.position, thePlayer.position) >= MaxDist){
			transform.Translate(new Vector3(-speed2 * Time.deltaTime,0,0));}
		if(Vector3.Distance(transform.position, thePlayer.position) <= MaxDist){
			transform.Translate(new Vector3(speed * Time.deltaTime,0,0));}
		
		
		timer += Time.deltaTime;
		// First phase: with the counter starting at 0, this passes for counts 0 through 4, so five
		// enemies are created before it stops. The timer restarts only when an enemy spawns.
		if (timer > spawnTime && Spawner1.spawnCreepWave <= 4 && CGameController.spawnAmountCounter <= 1){
				timer = 0;
				
				int rand = Random.Range(0, myEnemy.Length);
				
				// myEnemy needs four entries whose components match these types by index. The
				// prefabs are changed first, so the target applies to this spawn and later ones.
				genericWhiteGround ASpawn1 = myEnemy[0].GetComponent<genericWhiteGround>();
				genericWhiteAir ASpawn2 = myEnemy[1].GetComponent<genericWhiteAir>();
				genericBlackAir ASpawn3 = myEnemy[2].GetComponent<genericBlackAir>();
				genericBlack ASpawn4 = myEnemy[3].GetComponent<genericBlack>();
				ASpawn1.thePlayer = myObjective;
				ASpawn2.thePlayer = myObjective;
				ASpawn3.thePlayer = myObjective;
				ASpawn4.thePlayer = myObjective;
				Instantiate(myEnemy[rand], transform.position, myEnemy[rand].transform.rotation);
				Spawner1.spawnCreepWave ++;
				
			
			
		}
		
		// Second phase: it needs spawnAmountCounter to be exactly 2 and continues from the shared
		// count until the count passes 7.
		if (timer > spawnTime && Spawner1.spawnCreepWave <= 7 && CGameController.spawnAmountCounter == 2){
				timer = 0;
				
				int rand = Random.Range(0, myEnemy.Length);
				
				genericWhiteGround ASpawn1 = myEnemy[0].GetComponent<genericWhiteGround>();
				genericWhiteAir ASpawn2 = myEnemy[1].GetComponent<genericWhiteAir>();
				genericBlackAir ASpawn3 = myEnemy[2].GetComponent<genericBlackAir>();
				genericBlack ASpawn4 = myEnemy[3].GetComponent<genericBlack>();
				ASpawn1.thePlayer = myObjective;
				ASpawn2.thePlayer = myObjective;
				ASpawn3.thePlayer = myObjective;
				ASpawn4.thePlayer = myObjective;
				Instantiate(myEnemy[rand], transform.position, myEnemy[rand].transform.rotation);
				Spawner1.spawnCreepWave ++;
				
		}

	}
}
