/*
 * Keeps the spawner moving back and forth along its local x axis around MaxDist from thePlayer.
 * Every spawnTime seconds it instantiates a random myEnemy prefab after pointing the first four
 * prefabs at myObjective. Spawner2 and Spawner3 read and raise this class's static spawnCreepWave,
 * so all three share one spawn count, while CGameController.spawnAmountCounter picks which cap
 * applies.
 */
using UnityEngine;

public class Spawner1 : MonoBehaviour {
	
	public GameObject[] myEnemy;
	
	public Transform myGame;
	public Transform myObjective;
	public Transform thePlayer;
	private float timer;
	public static int spawnCreepWave = 0;
	
	public int MaxDist = 15;
	public int speed = 30;
	public int speed2 = 30;
	
	public float spawnTime = 2f;
	
	void Start() {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Moves by -speed2 per second at or beyond MaxDist and by +speed per second inside it; at
		// exactly MaxDist both moves run in the same frame.
		if (Vector3.Distance(transform.position, thePlayer.position) >= MaxDist)
		{
			transform.Translate(new Vector3(-speed2*Time.deltaTime, 0f, 0f));
		}
		if (Vector3.Distance(transform.position, thePlayer.position) <= MaxDist)
		{
			transform.Translate(new Vector3(speed*Time.deltaTime , 0f, 0f));
		}
		
		
		timer += Time.deltaTime;
		// Values 0 to 4 pass, so this phase allows five spawns in all, counting those made by
		// Spawner2 and Spawner3.
		if(timer > spawnTime && spawnCreepWave <= 4 && CGameController.spawnAmountCounter <= 1)
		{
			timer = 0f;
			
			int rand = Random.Range(0, myEnemy.Length);
			
			// Needs at least four entries in myEnemy, each holding the component named here. The
			// target is written onto the prefabs themselves, before the copy is made.
			genericWhiteGround myGWGround = myEnemy[0].GetComponent<genericWhiteGround>();
			genericWhiteAir myGWAir = myEnemy[1].GetComponent<genericWhiteAir>();
			genericBlackAir myGBAir = myEnemy[2].GetComponent<genericBlackAir>();
			genericBlack myGBlack = myEnemy[3].GetComponent<genericBlack>();
			
			myGWGround.thePlayer = myObjective;
			myGWAir.thePlayer = myObjective;
			myGBAir.thePlayer = myObjective;
			myGBlack.thePlayer = myObjective;
			Instantiate(myEnemy[rand], transform.position, myEnemy[rand].transform.rotation);
			
			spawnCreepWave++;
		}
		
		// Second phase, only when spawnAmountCounter is exactly 2: counts up to 7 pass, so the
		// shared total can reach 8.
		if(timer > spawnTime && spawnCreepWave <= 7 && CGameController.spawnAmountCounter == 2)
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
			
			spawnCreepWave++;
		}
	}
}
