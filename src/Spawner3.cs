/*
 * Behaves like Spawner2 with MaxDist 60: it keeps moving along local x around 60 units from
 * thePlayer and spawns random myEnemy prefabs, aimed at myObjective, into the count kept in
 * Spawner1.spawnCreepWave.
 */
using UnityEngine;

public class Spawner3 : MonoBehaviour {
	
	public GameObject[] myEnemy;
	
	public Transform myGame;
	public Transform myObjective;
	public Transform thePlayer;
	private float timer;
	public static int spawnCreepWave = 0;
	
	public int MaxDist = 60;
	public int speed = 30;
	public int speed2 = 30;
	
	public float spawnTime = 2f;
	
	void Start() {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The distance is measured again after the first move, so the second test sees the updated
		// position.
		if (Vector3.Distance(transform.position, thePlayer.position) >= MaxDist)
		{
			transform.Translate(new Vector3(-speed2*Time.deltaTime, 0f, 0f));
		}
		if (Vector3.Distance(transform.position, thePlayer.position) <= MaxDist)
		{
			transform.Translate(new Vector3(speed*Time.deltaTime , 0f, 0f));
		}
		
		
		timer += Time.deltaTime;
		// The first phase covers spawnAmountCounter 1 and below, and the second covers only 2, so
		// any higher value stops this spawner.
		if(timer > spawnTime && Spawner1.spawnCreepWave <= 4 && CGameController.spawnAmountCounter <= 1)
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
			// Random.Range with integers excludes its upper bound, so rand runs from 0 to
			// myEnemy.Length - 1; with four prefabs, each has a one in four chance.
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
