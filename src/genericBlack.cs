/*
 * Drives a ground enemy that walks toward the player, charges when it is close, flashes red when
 * slashed and reports its death to the score and wave counters. Each Update picks a behaviour from
 * the distance to thePlayer in four bands and then runs the shared timers. Attack raises isAttack
 * once weaponTimer passes weaponCooldown, and Update counts cCooldown down while isAttack holds.
 * When cCooldown reaches zero a charge sets isCooldown, which pushes the body forward and fills
 * speedTime until speedCooldown ends the cycle. Trigger hits lower remainingHealth or apply
 * knockback, and CheckForDeath removes the object either far from the player or at zero health.
 */
using UnityEngine;

public class genericBlack : MonoBehaviour {
	private float distToGround;
	private AnimatorStateInfo currentBaseState;
	private float speedTime;
	private float coolDownTimer;
	private float v;

	public int health = 3;
	public GameObject Ground;
	public int speed = 5;
	public int MaxDist = 10;
	public int Min2Dist = 2;
	public int MinDist = 8;
	public bool isCooldown;
	public bool isAttack;    
	private bool isCooling;
	private float speedCooldown = 4;
	private float cCooldown = 1.125f;

	private float startFlashTimer;
	private float flashTimed = .1f;
	public GameObject theParticles;
	public GameObject theParticles2;
	public GameObject theParticles3;

	public GameObject  attackPrefab;
	public float weaponCooldown = 1f;
	public float lifeTime = 1f;
	public GameObject theMaterial;
	public bool startFlashTime;

	public Transform thePlayer;
	public Transform attackSpawn;

	public Animator animss;
	GameObject Player;
	int remainingHealth;
	private int playerDmg = 100;
	private float weaponTimer;
	
	public static bool gIsAttacking = false; //global isAttacking

	void Start () {
		// Half the collider's height. isground adds 5 to this for the length of its downward ray.
		distToGround = collider.bounds.extents.y;   	
		animss = GetComponent<Animator>();
		v = Input.GetAxis ("Vertical");
		// This is the only place the speed parameter comes from the Vertical axis; every Update
		// overwrites it, because the four distance bands together cover every distance.
		animss.SetFloat ("speed", v);
		remainingHealth = health;
	}

	void Update () {
		// weaponTimer advances here every frame and a second time in the mid band below, so there
		// it fills at twice real time. With weaponCooldown 1, Attack passes its gate about 0.5 s
		// after the enemy enters that band.
		weaponTimer += Time.deltaTime;

		currentBaseState = animss.GetCurrentAnimatorStateInfo (0);
		animss.SetLayerWeight (3, 1f);
		if (Vector3.Distance (transform.position, thePlayer.position) >= MinDist && Vector3.Distance (transform.position, thePlayer.position) <= MaxDist) {//start of follow player	
			// Keeping the enemy's own y makes LookAt turn it only around the vertical axis, so it
			// does not tilt toward a higher or lower player.
			Vector3 targetPostition = new Vector3( thePlayer.position.x, 
			                                      transform.position.y, 
			                                      thePlayer.position.z ) ;
			transform.LookAt( targetPostition ) ;
			
			animss.SetLayerWeight (1, 0f);
			// Following cancels any charge in progress and zeroes weaponTimer every frame, so the
			// attack count starts over each time the enemy re-enters the closer range.
			isCooldown = false;
			coolDownTimer = 0f;
			isAttack = false;
			gIsAttacking = false;
			speedTime = 0f;
			this.transform.position += transform.forward * speed * Time.deltaTime;
			animss.SetFloat ("speed", 3f);
				weaponTimer = 0f;
		}
		if (Vector3.Distance (transform.position, thePlayer.position) >= Min2Dist && Vector3.Distance (transform.position, thePlayer.position) <= MinDist) {
			animss.SetFloat ("speed", 3f);
			this.transform.position += transform.forward * speed * Time.deltaTime;

			// Until a charge starts, speedTime is pinned at zero. Once isCooldown is set,
			// speedTime is left to accumulate in the block further down.
			if (!isCooldown) speedTime =0f;

			weaponTimer += Time.deltaTime; 
				Attack();
		}

		if (Vector3.Distance (transform.position, thePlayer.position) <= Min2Dist) { //start attack
						
		        animss.SetFloat ("speed", 0f);//end follow player
						

			if (!isCooldown) speedTime =0f;
			weaponTimer += Time.deltaTime;
                Attack();
        }

		if (Vector3.Distance (transform.position, thePlayer.position) >= MaxDist) {
				animss.SetLayerWeight (1, 0f);
				animss.SetFloat ("speed", 0f);
		}
		
		CheckForDeath ();
		if (isCooldown) {			
			// During a charge the body is pushed along its own forward axis every frame, with a
			// force of 2000 times deltaTime.
			rigidbody.AddRelativeForce(Vector3.forward*1000*Time.deltaTime*2);
			speedTime += Time.deltaTime;
		}
		if (isAttack) {
			// cCooldown ticks only while isAttack is true. It starts at 1.125 and is reset to 2 by
			// each charge, so every windup after the first lasts 2 s of attack time.
			cCooldown -= Time.deltaTime;
		}
		if (isground()) {
		} else {
			animss.SetLayerWeight (2, 0f);
		}
		if (speedTime >= speedCooldown) {
			animss.SetLayerWeight (1, 0f);
		}
		
		if (startFlashTime) {
			startFlashTimer += Time.deltaTime;
			// Every frame of the flash replaces the renderer's material with a fresh copy and
			// destroys the previous one before the red tint is applied.
			Material old = theMaterial.renderer.material;
			theMaterial.renderer.material = Instantiate(old) as Material;
			Destroy(old);
			theMaterial.renderer.material.color = new Color (1, 0.05f, 0.02f);
			
			
		}
		else{
			theMaterial.renderer.material.color = Color.white;	
			
		}
		// With flashTimed at 0.1, the red lasts about a tenth of a second after a slash.
		if (startFlashTimer >= flashTimed) {
			startFlashTime = false;
			startFlashTimer = 0f;
		}
	}
	public bool isground(){
		return Physics.Raycast(transform.position, -Vector3.up , distToGround + 5);
	}
	void Attack(){
		// Both close bands call this. Past the weaponTimer gate it sets isAttack so that Update
		// drains cCooldown, and it fires a charge when cCooldown is spent. The charge state ends
		// only in the speedTime check below. cCooldown resets to 2 and keeps draining during the
		// dash, so a second chargeAttack spawns about 2 s into the 4 s dash.
		if(weaponTimer >= weaponCooldown){
			isAttack = true;
			if( cCooldown <= 0f && attackPrefab != null){
				isCooldown = true;
				GameObject clone = Instantiate(attackPrefab, attackSpawn.position, attackSpawn.rotation) as GameObject;
				clone.name = "chargeAttack";
				GameObject clone2 = Instantiate (theParticles2, attackSpawn.position, attackSpawn.rotation) as GameObject;
				clone2.transform.parent= attackSpawn.transform;
				// The charge object is removed after half a second. The particle clone follows
				// attackSpawn as its child and gets no lifetime here.
				Destroy (clone.gameObject, .5f);
				print("enemyAttacking");
				animss.SetLayerWeight (1, 1f);
				gIsAttacking = true;
				coolDownTimer = 0f;
				cCooldown = 2f;
				gIsAttacking = false;
			}

			if(speedTime >= speedCooldown){				
				weaponTimer = 0f;
				speedTime =0f;
				isCooldown = false;
				coolDownTimer = 0f;
				isAttack = false;
				animss.SetLayerWeight (1, 0f);
			}
		}
		else{
			// Below the weapon gate isAttack drops, which pauses cCooldown until the gate is
			// passed again.
			isAttack = false;
		}
	}
	
	void OnCollisionExit(Collision hit1)
	{
        if (hit1.gameObject)
        {
			animss.SetLayerWeight (2, 0f);
        }
    }
	void OnCollisionEnter(Collision hit)
	{
        if (hit.gameObject)
        {
            animss.SetBool("isGrounded", true);
        }
    }
	
	/// <summary>
	/// Each tag is tested separately. A slash costs 1 health, so the default of 3 takes three
	/// slashes, and a twirl costs 4. A bullet only knocks the body back along its local -z axis and
	/// does no damage. JumpEvent clears isGrounded and lifts the body.
	/// </summary>
	void OnTriggerEnter(Collider Slashy){
		if (Slashy.gameObject.tag == "playerSlash"){
			Instantiate(theParticles3, transform.position, transform.rotation);
			rigidbody.AddRelativeForce(new Vector3(0,0,-425));
			remainingHealth --;
			startFlashTime = true;
			Destroy (Slashy.gameObject);
			print ("damaged");
		}
		if (Slashy.gameObject.tag == "playerBullet"){
			rigidbody.AddRelativeForce(new Vector3(0,0,-325));
			print ("damaged");}
		if (Slashy.gameObject.tag == "JumpEvent"){
		animss.SetBool("isGrounded", false);
			rigidbody.AddForce(0,700,0);}
		if (Slashy.gameObject.tag == "playerTwirl"){
			remainingHealth -= 4;
			Destroy (Slashy.gameObject);}
	}
	void CheckForDeath(){
		// The 150-unit despawn is tested first. It only lowers the wave counter and gives no kill
		// credit or score.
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
			// The score uses the combo after its increment: with currentCombo at 2, the kill makes
			// it 3 and adds 103.
			PlayerController.currentScore += (100 + PlayerController.currentCombo);
			Destroy (gameObject);
			print ("is destroyed");			
		}
	}
}
