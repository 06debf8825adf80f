/*
 * Drives a flying enemy that faces the player, drifts toward it and fires short-lived enemyBullet
 * projectiles. Update holds animator layer 1 at full weight and moves the enemy by distance band.
 * It calls Attack on a weapon clock slowed by 2.125, then calls CheckForDeath, which removes the
 * object far from the player or at zero health.
 */
using UnityEngine;

public class genericWhiteAir : MonoBehaviour {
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
	public int speed = 5;
	public int MaxDist = 7;
	public int MinDist = 7;
	public float MinFDist = 40;
	public float MaxFDist = 70;
	public float weaponCooldown = 2f;
	public float lifeTime = .25f;
	public bool startFlashTime;
	public GameObject attackPrefab;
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
		if (Vector3.Distance (transform.position, thePlayer.position) >= MinDist && Vector3.Distance (transform.position, thePlayer.position) <= MaxDist) {//start of follow player
			anims.SetLayerWeight (1, 1f);		
			// At this rate, weaponCooldown 2 takes 4.25 s of real time per shot.
			weaponTimer += Time.deltaTime / 2.125f;
			anims.SetFloat ("speed", 3f);
			transform.LookAt(thePlayer);
			transform.Translate(new Vector3(0,0,speed * Time.deltaTime) );
			
			Attack();
			
		}	
		if (Vector3.Distance (transform.position, thePlayer.position) <= MinDist) { //start attack
			anims.SetLayerWeight (1, 1f);
			anims.SetFloat ("speed", 0f);//end follow player
			weaponTimer += Time.deltaTime / 2.125f;
			transform.LookAt(thePlayer);
			Attack();
		}
		if (Vector3.Distance (transform.position, thePlayer.position) >= MaxDist) {
			anims.SetFloat ("speed", 0f);
			anims.SetLayerWeight (1, 1f);
		}
		CheckForDeath ();
	}
	void Attack(){
		if (weaponTimer >= weaponCooldown) {
			// Without attackPrefab nothing spawns and weaponTimer keeps growing.
			if (attackPrefab != null){
				GameObject clone = Instantiate(attackPrefab, attackSpawn.position, attackSpawn.rotation) as GameObject;
				clone.name = "enemyBullet";
				Destroy (clone.gameObject, lifeTime);
				weaponTimer = 0f;
				print ("enemyAttacking");
			}
		}
	}
	
	/// <summary>
	/// A bullet costs 1 health and knocks the enemy back but is not destroyed. A slash only knocks
	/// it back. Any grenade trigger zeroes health, and the next CheckForDeath called from Update
	/// removes the enemy.
	/// </summary>
	void OnTriggerEnter(Collider Bullet){
		if (Bullet.gameObject.tag == "playerBullet"){
			Instantiate(theParticles3, transform.position, transform.rotation);
			rigidbody.AddForce(-transform.forward * 300, ForceMode.Force);
			remainingHealth --;
			print ("damaged");}
		if (Bullet.gameObject.tag == "grenade"){remainingHealth = 0;}
		if (Bullet.gameObject.tag == "playerSlash"){
			rigidbody.AddForce(-transform.forward * 320, ForceMode.Force);
			Destroy (Bullet.gameObject);
			print ("damaged");
		}
	}
	void CheckForDeath(){
		// Despawning beyond 150 units frees a wave slot without credit.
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
			// With currentCombo at 0, a kill makes it 1 and adds 101.
			PlayerController.currentScore += (100 + PlayerController.currentCombo);
			Destroy (gameObject);
			print ("is destroyed");
		}
	}
}
