/*
 * Drives a heavy ground enemy that walks toward the player, pounds at close range on a fixed timer
 * and jumps forward when shot from far away. On death it flags the wall as destroyed for camera
 * and game code. Update picks a behaviour from the distance to thePlayer in four bands, then
 * handles the jump, the death check, the ground check and the red hit flash. OnTriggerEnter turns
 * player attacks into damage, knockback and the isbeingAttacked flag that Update consumes.
 * OnCollisionEnter ends a jump on any contact.
 */
using UnityEngine;

public class genericPounderBlack : MonoBehaviour {
	private float distToGround;
	private AnimatorStateInfo currentBaseState;
	private float speedTime;
	private float coolDownTimer;
	private float v;
	/// <summary>
	/// This is static, so every instance shares it, and it stays true after the first death.
	/// </summary>
	public static bool isWallDestroyed;

	public int health = 20;
	public GameObject Ground;
	public int speed = 5;
	public int MaxDist = 10;
	public int Min2Dist = 2;
	public int MinDist = 5;
	public bool isCooldown;
	public bool isAttack;    
	private bool isCooling;
	/// <summary>
	/// Set by a bullet hit when the enemy is not already jumping and cleared by any other trigger.
	/// Update spends it on a jump.
	/// </summary>
	private bool isbeingAttacked;
	private bool isAJump;
	private float speedCooldown = 4;
	private float cCooldown = 1.125f;
	
	private float startFlashTimer;
	private float flashTimed = .1f;
	public GameObject theParticles;
	public GameObject theParticles2;
	public GameObject theParticles3;
	
	public GameObject  attackPrefab;
	public float weaponCooldown = 3f;
	public float lifeTime = 1f;
	public GameObject theMaterial;
	public bool startFlashTime;
	
	public Transform thePlayer;
	public Transform attackSpawn;
	
	public Animator animss;
	GameObject Player;
	int remainingHealth;
	private int playerDmg = 1;
	private float weaponTimer;
	public static bool gIsAttacking = false; //global isAttacking
	
	void Start () {
		distToGround = collider.bounds.extents.y;   	
		animss = GetComponent<Animator>();
		v = Input.GetAxis ("Vertical");
		animss.SetFloat ("speed", v);
		remainingHealth = health;
		// Starting at 2 against weaponCooldown 3 means a pounder that spawns within 5 units
		// attacks after about 1 s. The first frame in the follow band zeroes the timer instead.
		weaponTimer = 2;
	}
	
	void Update () {
		
		currentBaseState = animss.GetCurrentAnimatorStateInfo (0);
		if (Vector3.Distance (transform.position, thePlayer.position) >= MinDist && Vector3.Distance (transform.position, thePlayer.position) <= MaxDist) {//start of follow player	
			Vector3 targetPostition = new Vector3( thePlayer.position.x, 
			                                      transform.position.y, 
			                                      thePlayer.position.z ) ;
			transform.LookAt( targetPostition ) ;

			animss.SetLayerWeight (1, 0f);
			// The reset below overwrites this increment, so the timer stays at zero while the
			// enemy follows.
			weaponTimer += Time.deltaTime;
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
			
			speedTime =0f;
			
			// In the close bands weaponTimer gains one deltaTime per frame, so the default
			// cooldown of 3 gives an attack every 3 s.
			weaponTimer += Time.deltaTime; 
			Attack();
		}
		
		if (Vector3.Distance (transform.position, thePlayer.position) <= Min2Dist) { //start attack
			
			animss.SetFloat ("speed", 0f);//end follow player
			
			
			speedTime =0f;
			weaponTimer += Time.deltaTime;
			Attack();
		}
		
		if (Vector3.Distance (transform.position, thePlayer.position) >= MaxDist) {
			animss.SetLayerWeight (1, 0f);
			animss.SetFloat ("speed", 0f);
		}

		// A pending hit triggers a jump only once the pounder is at least MaxDist away. The
		// relative force launches it 700 up and 900 along its forward axis, and isAJump blocks
		// further bullet triggers until the next collision.
		if (isbeingAttacked && Vector3.Distance (transform.position, thePlayer.position) >= MaxDist) {
			isAJump = true;
			animss.SetLayerWeight (2, 1f);
			rigidbody.AddRelativeForce(0,700,900);
			isbeingAttacked = false;
		}
		
		CheckForDeath ();
		if (isCooldown) {			
			speedTime += Time.deltaTime;
		}
		if (isAttack) {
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
			// Every frame of the flash swaps in a fresh copy of the material and destroys the
			// previous one before tinting it red. With flashTimed at 0.1, the flash ends after
			// about a tenth of a second.
			Material old = theMaterial.renderer.material;
			theMaterial.renderer.material = Instantiate(old) as Material;
			Destroy(old);
			theMaterial.renderer.material.color = new Color (1, 0.05f, 0.02f);
			
			
		}
		else{
			theMaterial.renderer.material.color = Color.white;	
			
		}
		if (startFlashTimer >= flashTimed) {
			startFlashTime = false;
			startFlashTimer = 0f;
		}
	}
	public bool isground(){
		return Physics.Raycast(transform.position, -Vector3.up , distToGround + 5);
	}
	/// <summary>
	/// Unlike the smaller enemy, only weaponTimer gates the attack; each attack resets it, so one
	/// spawns every weaponCooldown while in range.
	/// </summary>
	void Attack(){
		if(weaponTimer >= weaponCooldown){
			
			// The spawned attack lives 0.5 s. Layer 1 is raised to full weight here and lowered
			// again by the follow band or the MaxDist check.
			GameObject clone = Instantiate(attackPrefab, attackSpawn.position, attackSpawn.rotation) as GameObject;
			print("enemyAttacking");
			animss.SetLayerWeight (1, 1f);
			gIsAttacking = true;
			coolDownTimer = 0f;
			cCooldown = 2f;
			gIsAttacking = false;
			Destroy (clone.gameObject, .5f);
			weaponTimer = 0f;
		}
	}
	
	void OnCollisionExit(Collision hit1)
	{
		if (hit1.gameObject)
		{
		}
	}
	/// <summary>
	/// Any collision counts as landing: it ends the jump, drops layer 2 and sets isGrounded.
	/// </summary>
	void OnCollisionEnter(Collision hit)
	{
		if (hit.gameObject)
		{
			isAJump = false;
			animss.SetLayerWeight (2, 0f);
			animss.SetBool("isGrounded", true);
		}
	}
	
	void OnTriggerEnter(Collider Slashy){
		// The default health of 20 takes twenty slashes or five twirls. A twirl also knocks the
		// enemy back further than a slash does.
		if (Slashy.gameObject.tag == "playerSlash"){
			startFlashTime = true;
			Instantiate(theParticles3, transform.position, transform.rotation);
			remainingHealth --;
			rigidbody.AddRelativeForce(new Vector3(0,0,-500));
			Destroy (Slashy.gameObject);
			print ("damaged");
		}
		// The else belongs only to this bullet test, so a slash, twirl or JumpEvent trigger also
		// clears a pending jump, and so does a bullet that arrives during a jump.
		if (Slashy.gameObject.tag == "playerBullet" && isAJump == false){
			isbeingAttacked = true;
			rigidbody.AddRelativeForce(new Vector3(0,0,-425));
			Destroy (Slashy.gameObject);
			print ("damaged");
		}
		else{isbeingAttacked = false;}
		if (Slashy.gameObject.tag == "JumpEvent"){
			animss.SetBool("isGrounded", false);
			rigidbody.AddForce(0,700,0);}
		if (Slashy.gameObject.tag == "playerTwirl"){
			rigidbody.AddRelativeForce(new Vector3(0,0,-800));
			remainingHealth -= 4;
			Destroy (Slashy.gameObject);}
	}
	void CheckForDeath(){
		// This class has no distance despawn and no wave counter update. Death adds 20 to
		// CGameController.Timer and scores 500 plus the incremented combo, for example 503 when
		// currentCombo goes from 2 to 3.
		if (remainingHealth <= 0) {
			isWallDestroyed = true;
			CameraController1.isWallSpawn = true;
			CameraController1.isTrackingPlayer = true;
			Instantiate (theParticles, transform.position, transform.rotation);
			CGameController.Timer += 20f;
			PlayerController.currentCombo ++;
			PlayerController.comboTimer = 0f;
			PlayerController.currentScore += (500 + PlayerController.currentCombo);
			Destroy (gameObject);
			print ("is destroyed");			
		}
	}
}
