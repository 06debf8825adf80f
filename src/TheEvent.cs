/*
 * When the player enters the trigger, moves the spawn nodes one fixed step along x and raises
 * levelCounter. It then spawns a random mid-ground piece and a random module at those nodes, may
 * place myBlock, and adds 5 to CGameController.Timer.
 */
using UnityEngine;

public class TheEvent : MonoBehaviour {
	
	private float timer;
	private float midTimer;
	private float reverseTimer;
	public float spawnTime = .25f;
	public bool isSpawn = false;
	public bool isSpawned = false;
	public Transform spawnEventLocation;
	
	public GameObject spawnedEvent;
	public GameObject spawnEventPrefab;
	
	public GameObject myBlock;
	
	public Transform SpawnNode;
	public Transform SpawnNode1;
	public Transform reverseNode;
	public static int levelCounter = 0;
	
	public GameObject[] myModule;
	public GameObject[] myMGround;
	
	public Transform gameController;
	
	public Transform myObjective;
	
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		midTimer += Time.deltaTime;
		timer += Time.deltaTime;
		reverseTimer += Time.deltaTime;
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player")
		{
			// The nodes are moved before the spawn calls, so new pieces appear at the advanced
			// positions; all three share one step, so they stay aligned.
			spawnEventLocation.position += new Vector3(42.62576f, 0f, 0f);
			SpawnNode.position += new Vector3(42.62576f, 0f, 0f);
			SpawnNode1.position += new Vector3(42.62576f, 0f, 0f);
			genericPounderBlack.isWallDestroyed = false;
			levelCounter++;
			
			CheckForMidGround();
			CheckForSpawn();
			CheckForBlock();
			
			CGameController.Timer+= 5f;
		}
	}
	
	void CheckForSpawn()
	{
		print("spawn Module");
		int rand = Random.Range(0, myModule.Length);
		Instantiate(myModule[rand], SpawnNode.position, SpawnNode.rotation);
		timer = 0f;
	}
	void CheckForMidGround()
	{
		int rand = Random.Range(0, myMGround.Length);
		Instantiate(myMGround[rand], SpawnNode1.position, SpawnNode1.rotation);
		midTimer = 0f;
	}
	void CheckForBlock()
	{
		// reverseTimer is not reset here, so once 0.25 s have passed since the start, every later
		// entry places a block; reverseNode is moved after its spawn, unlike the other nodes.
		if(reverseTimer > spawnTime)
			{
			Instantiate(myBlock, reverseNode.position, reverseNode.rotation); 
			midTimer = 0f;
			reverseNode.position += new Vector3(42.62576f, 0f, 0f);
			}
	}
}
