/*
 * Drives a flying enemy that turns to face the player in full 3D, drifts forward and fires
 * short-lived projectiles on a slowed timer. Update chooses movement from the distance to
 * thePlayer and calls Attack in the follow and close bands. Trigger hits lower remainingHealth.
 * CheckForDeath removes the object when it is 150 units away or out of health, updating the wave,
 * tutorial and score counters.
 */
using UnityEngine;

public class genericBlackAir : MonoBehaviour {
	public Animator anims;

	float v;
	float h;
	public Transform thePlayer;
	Vector3 targetLocation;
	private AnimatorStateInfo currentBaseState;
	public Transform attackSpawn;
	public GameObject theParticles;
	public GameObject theParticles3;
	GameObject Player;
	int remainingHealth;
	
	public int health = 3;
	public int speed = 10;
	public int MaxDist = 7;
	public int MinDist = 7;
	public float MinFDist = 40;
	public float MaxFDist = 70;
	public float weaponCooldown = 2f;
	public float lifeTime = .25f;

	public GameObject attackPrefab;
	public AudioClip propellerClip;
	private int playerDmg = 100;
	private float weaponTimer;

	void Start () {   	
		anims = GetComponent<Animator>();
		v = Input.GetAxis ("Vertical");
		h = Input.GetAxis ("Horizontal");
		anims.SetFloat ("speed", v);
		remainingHealth = health;
	}
	
	void Update () {
		anims.SetLayerWeight (1, 1f);
		currentBaseState = anims.GetCurrentAnimatorStateInfo (0);
		// With the default MinDist and MaxDist both at 7, this band holds only at exactly 7 units.
		// Different inspector values widen it.
		if (Vector3.Distance (transform.position, thePlayer.position) >= MinDist && Vector3.Distance (transform.position, thePlayer.position) <= MaxDist) {//start of follow player
			anims.SetLayerWeight (1, 1f);		
			// Dividing by 2.125 slows the weapon clock: weaponCooldown 2 takes 4.25 s of real time
			// between shots.
			weaponTimer += Time.deltaTime / 2.125f;
			anims.SetFloat ("speed", 3f);
			// LookAt aimed at the player itself lets the enemy pitch up or down, and Translate
			// then moves it along that tilted forward axis.
			transform.LookAt(thePlayer);
			transform.Translate(new Vector3(0,0,speed * Time.deltaTime) );
			
			Attack();
			
		}	
		if (Vector3.Distance (transform.position, thePlayer.position) <= MinDist) { //start attack
			transform.Translate(new Vector3(0,0,0));
			anims.SetLayerWeight (1, 1f);
			anims.SetFloat ("speed", 0f);//end follow player
			weaponTimer += Time.deltaTime / 2.125f;
			transform.LookAt(thePlayer);
			transform.LookAt(thePlayer);
			Attack();
		}
		RaycastHit hit;
		// targetLocation takes the first hit point straight above within MinFDist and keeps its
		// last value when the ray hits nothing.
		if (Physics.Raycast(transform.position, Vector3.up, out hit, (MinFDist))){
			targetLocation = hit.point;
		}
		if (Vector3.Distance (transform.position, thePlayer.position) >= MaxDist) {
			anims.SetFloat ("speed", 0f);
			anims.SetLayerWeight (1, 1f);
		}
		CheckForDeath ();
	}
	void Attack(){
		if (weaponTimer >= weaponCooldown) {
			// weaponTimer is reset only when a projectile spawns, so with no attackPrefab it keeps
			// growing.
			if (attackPrefab != null){
				GameObject clone = Instantiate(attackPrefab, attackSpawn.position, attackSpawn.rotation) as GameObject;
				clone.name = "enemyBullet";
				Destroy (clone.gameObject, lifeTime);
				weaponTimer = 0f;
				print ("enemyAttacking");
				}
		}
	}
	void OnTriggerEnter(Collider Slashy){
		if (Slashy.gameObject.tag == "playerSlash"){
			rigidbody.AddForce(-transform.forward * 105, ForceMode.Force);
			Instantiate(theParticles3, transform.position, transform.rotation);
			// A slash removes 3 health, which kills the enemy at the default health of 3.
			remainingHealth -=3;
			Destroy (Slashy.gameObject);
			print ("damaged");
		}
		if (Slashy.gameObject.tag == "playerBullet"){
			rigidbody.AddForce(-transform.forward * 100, ForceMode.Force);
			print ("damaged");
		}
		if (Slashy.gameObject.tag == "playerTwirl"){
			remainingHealth -= 4;
			Destroy (Slashy.gameObject);
		}
	}
	void CheckForDeath(){
		// Despawning far from the player frees a wave slot but grants no score.
		if (Vector3.Distance(transform.position, thePlayer.position) >= 150f){
			Spawner1.spawnCreepWave --;
			Destroy (gameObject);
		}
		else if (remainingHealth <= 0) {
			TutCounterScript.enemyTutKills ++;
			Spawner1.spawnCreepWave--;
			Instantiate (theParticles, transform.position, transform.rotation);
			PlayerController.currentCombo ++;
			PlayerController.comboTimer = 0f;
			PlayerController.currentScore += (100 + PlayerController.currentCombo);
			Destroy (gameObject);
			print ("is destroyed");
		}
	}
}
