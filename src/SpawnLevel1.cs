using UnityEngine;

public class SpawnLevel1 : MonoBehaviour {
	public GameObject[] myModule;
	public Transform GameController;
	public Transform myObjective;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// This spawns one module, then turns itself off.
		int spawnModule = Random.Range(0, myModule.Length);
		Instantiate(myModule[spawnModule],transform.position,myModule[spawnModule].transform.rotation);
				
		SpawnLevel ASpawn1 = myModule[0].GetComponent<SpawnLevel>();
		SpawnLevel ASpawn2 = myModule[1].GetComponent<SpawnLevel>();
		SpawnLevel ASpawn3 = myModule[2].GetComponent<SpawnLevel>();
		ASpawn1.gameController = myObjective;
		ASpawn2.gameController = myObjective;
		ASpawn3.gameController = myObjective;
		enabled = false;
	}
}
