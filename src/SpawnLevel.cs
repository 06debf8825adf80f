/*
 * At start, picks one random module from myModule and places it at spawnNode. It then points the
 * SpawnLevel on the first three module prefabs at myObjective and raises the static isSpawned
 * flag.
 */
using UnityEngine;

public class SpawnLevel : MonoBehaviour {
	public static bool isSpawned = false;
	public GameObject[] myModule;
	float time;
	public Transform spawnNode;
	public Transform gameController;
	public Transform myObjective;
	
	private float cooldown = 0.012f;
	
	void Start() {
		print ("spawn Module");
				int spawnModule = Random.Range(0, myModule.Length);
				Instantiate(myModule[spawnModule], spawnNode.position, spawnNode.rotation);
				
				// Needs at least three entries. The assignments come after Instantiate, so they
				// affect modules built from these prefabs later, not the one just placed.
				SpawnLevel ASpawn1 = myModule[0].GetComponent<SpawnLevel>();
				SpawnLevel ASpawn2 = myModule[1].GetComponent<SpawnLevel>();
				SpawnLevel ASpawn3 = myModule[2].GetComponent<SpawnLevel>();
				ASpawn1.gameController = myObjective;
				ASpawn2.gameController = myObjective;
				ASpawn3.gameController = myObjective;
				isSpawned = true;
				time = 0;	
	}
		
	void Update (){
		
	}
}
