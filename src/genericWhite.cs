/*
 * Drives a ground enemy that follows and shoots at the player and dies from a single player
 * bullet. Update moves and aims it by distance band and calls Attack on a slowed timer, while
 * OnTriggerEnter and CheckForDeath handle damage and scoring.
 */
using UnityEngine;

public class genericWhite : MonoBehaviour {
	Animator anim;

	float v;
	float h;
	int remainingHealth;
	
	/// <summary>
	/// health equals playerDmg, so one playerBullet takes remainingHealth from 100 to 0.
	/// </summary>
	public int health = 100;
	public Transform thePlayer;
	GameObject Player;
	public int speed = 5;
	public int MaxDist = 7;
	public int MinDist = 7;
	public Transform attackSpawn;
	public GameObject theParticles;
	public float weaponCooldown = 2f;
	public float lifeTime = .25f;

	public GameObject attackPrefab;
	private int playerDmg = 100;
	private float weaponTimer;


	void Start () {   	
		anim = GetComponent<Animator>();
		v = Input.GetAxis ("Vertical");
		h = Input.GetAxis ("Horizontal");
		anim.SetFloat ("speed", v);
		anim.SetFloat ("direction", h);
		// Layer 1 is set to full weight once here and never changed.
		anim.SetLayerWeight (1, 1f);
		remainingHealth = health;
	}
	
	void Update () {
		if (Vector3.Distance (transform.position, thePlayer.position) >= MinDist && Vector3.Distance (transform.position, thePlayer.position) <= MaxDist) {//start of follow player
			// Because of the division by 2.125, the default weaponCooldown of 2 gives one shot
			// every 4.25 s while the player is in range.
			weaponTimer += Time.deltaTime / 2.125f;
			transform.LookAt(thePlayer);
			transform.Translate(new Vector3(0,0,speed * Time.deltaTime) );
			anim.SetFloat ("speed", 3f);
			Attack();
			
		}	
		if (Vector3.Distance (transform.position, thePlayer.position) <= MinDist) { //start attack
			anim.SetFloat ("speed", 0f);//end follow player
			weaponTimer += Time.deltaTime / 2.125f;
			transform.LookAt(thePlayer);
			transform.LookAt(thePlayer);
			Attack();
		}
		if (Vector3.Distance (transform.position, thePlayer.position) >= MaxDist) {
			anim.SetFloat ("speed", 0f);
			
		}
		CheckForDeath ();
	}
	void Attack(){
		if (weaponTimer >= weaponCooldown) {
			GameObject clone = Instantiate(attackPrefab, attackSpawn.position, attackSpawn.rotation) as GameObject;
			Destroy (clone, lifeTime);
			weaponTimer = 0f;
			print ("enemyAttacking");
		}
	}
	void OnTriggerEnter(Collider Bullet){
		if (Bullet.gameObject.tag == "playerBullet"){
			remainingHealth -= playerDmg;
			Destroy (Bullet.gameObject);
			print ("damaged");
		}
	}
	void CheckForDeath(){
		// Unlike the other enemies here, this death updates only the combo and the score, not the
		// wave or tutorial counters.
		if (remainingHealth <= 0) {
			Instantiate (theParticles, transform.position, transform.rotation);
			PlayerController.currentCombo ++;
			PlayerController.comboTimer = 0f;
			PlayerController.currentScore += (100 + PlayerController.currentCombo);
			Destroy (gameObject);
			print ("is destroyed");
		}
	}
}
