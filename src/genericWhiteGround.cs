/*
 * Drives a ground enemy that chases and attacks thePlayer depending on distance, takes hits from
 * tagged triggers and removes itself on death or when far away. Each Update measures the distance.
 * Between MinDist and MaxDist it turns, walks and clears all attack state. Closer in it
 * accumulates weaponTimer and calls Attack. Attack spawns a short-lived charge object and sets
 * isCooldown, which makes Update push the body forward until speedTime reaches speedCooldown.
 * OnTriggerEnter lowers remainingHealth, and CheckForDeath, run every Update, updates the shared
 * static score and wave counters.
 */
using UnityEngine;


public class genericWhiteGround : MonoBehaviour {
	
	AnimatorStateInfo currentBaseState;
	
	public int health = 5;
	public int speed = 5;
	public int MaxDist = 10;
	public int MinDist = 6;
	public int Min2Dist = 2;
	public int AttackLunge = 10;
	private float speedTime;
	/// <summary>
	/// Length in seconds of the forward push after a charge; Attack ends the push once speedTime
	/// reaches it.
	/// </summary>
	private float speedCooldown = 1.125f;

	private float coolDownTimer;
	/// <summary>
	/// Counts down only while isAttack is true, so the first charge needs about 1 s of attack-ready
	/// time after weaponTimer reaches weaponCooldown.
	/// </summary>
	private float cCooldown = 1f;

	public static bool gIsAttacking = false;
	private float v;
	private float startFlashTimer ;
	private float flashTimed = .1f ;
	public bool isCooldown;
	public bool isAttack;
	public float weaponCooldown = .5f;
	
	private float distToGround;
	
	private int playerDmg = 100;
	
	public float lifeTime = 1f;
	
	public GameObject theParticles;
	public GameObject theParticles2;
	public GameObject theParticles3;
	public GameObject attackPrefab;
	public GameObject theMaterial;
	public Transform thePlayer;
	public Transform attackSpawn;
	public Animator animss;
	public bool startFlashTime ;
	private GameObject Player;
	private int remainingHealth;
	private float weaponTimer;


	
	void Start () {
		
		animss = GetComponent<Animator>();
		
		v = Input.GetAxis("Vertical");
		
		animss.SetFloat("speed",v);
		
		// Hits decrement this copy, so the inspector value health stays the starting amount.
		remainingHealth = health;
		
	}
	
	void Update () {


		
		currentBaseState = animss.GetCurrentAnimatorStateInfo(0);
		
		animss.SetLayerWeight(3, 1);
		
		if ((Vector3.Distance(transform.position, thePlayer.position) >= MinDist) && (Vector3.Distance(transform.position, thePlayer.position) <= MaxDist))
		{
			// The target uses the enemy's own y, so LookAt only turns it around the vertical axis.
			Vector3 relativePos = new Vector3(thePlayer.position.x,transform.position.y,thePlayer.position.z);
			
			transform.LookAt(relativePos);
			
			animss.SetLayerWeight(1, 0);
			
			isCooldown = false;
			coolDownTimer = 0 ;
			isAttack = false;
			gIsAttacking = false;
			speedTime = 0f;
			
			
			// At speed 5 and 60 fps this moves about 0.083 units per frame.
			transform.position += transform.forward * speed * Time.deltaTime; 
			
			animss.SetFloat("speed",3);
			
			weaponTimer = 0;
			
		}
		
		
		// This band has no LookAt, so the enemy keeps whatever heading it had when it left the
		// outer band.
		if ((Vector3.Distance(transform.position, thePlayer.position) >= Min2Dist) && (Vector3.Distance(transform.position, thePlayer.position) <= MinDist))
		{
			
			
			animss.SetFloat("speed",3);
			transform.position += transform.forward * speed * Time.deltaTime; 
			// speedTime is cleared only when no push is running, so an active push keeps its
			// timing.
			if (!isCooldown) speedTime = 0;
			weaponTimer += Time.deltaTime;
			Attack();
		}
		

		
		if (Vector3.Distance(transform.position, thePlayer.position) <= Min2Dist)
		{
			animss.SetFloat("speed",0);
			if (!isCooldown) speedTime = 0f;
			weaponTimer += Time.deltaTime;
			Attack();
		}
		
		if ((Vector3.Distance(transform.position, thePlayer.position) >= MaxDist))
		{
			animss.SetLayerWeight(1, 0);
			animss.SetFloat("speed",0);
		}
		
		
	
	CheckForDeath();
		if (isCooldown)
		{
			// Applies 2000 * deltaTime of local forward force per frame while pushing, about 33 at
			// 60 fps.
			rigidbody.AddRelativeForce(Vector3.forward * 1000f * Time.deltaTime * 2);
			speedTime += Time.deltaTime;
		}
	
	if (isAttack)
	{
		cCooldown -= Time.deltaTime;
	}
	
	if (startFlashTime)
	{
		startFlashTimer += Time.deltaTime;
		// A copy of the material replaces and destroys the old one on every frame of the flash
		// before it is tinted red.
		Material old = theMaterial.renderer.material;
		theMaterial.renderer.material = Instantiate(old) as Material;
		Destroy(old);
		theMaterial.renderer.material.color = new Color(1f, (.05f), (.02f));
		
	}
	
	else
	{
		theMaterial.renderer.material.color = Color.white;
		
	}
		
		// The flash ends after flashTimed seconds (0.1).
		if(startFlashTimer >= flashTimed)
		{
			
			startFlashTime = false;
			startFlashTimer = 0;
		}
	
	
	}
	
	
	public bool isground() {
		return Physics.Raycast(transform.position,-Vector3.up, distToGround+5);
	}
	
	
	void Attack ()
	{
		// Attack does nothing until weaponTimer reaches weaponCooldown. Before that, isAttack is
		// cleared, which pauses the cCooldown countdown.
		if (weaponTimer >= weaponCooldown)
		{
			isAttack = true;
			
			
			if (cCooldown <= 0 )
			{
				if (attackPrefab != null)
				{
					isCooldown = true;
					
					GameObject z= Instantiate(attackPrefab, attackSpawn.position, attackSpawn.rotation) as GameObject;
					
					z.name = "chargeAttack";
					
					
					Instantiate(theParticles2, attackSpawn.position, attackSpawn.rotation);
					
					Destroy(z.gameObject, 0.5f);
					
					print ("enemyAttacking");
					
					animss.SetLayerWeight(1, 1);
					
					gIsAttacking = true;
					
					
					coolDownTimer = 0;
					// A 2 s reset means each later charge waits at least 2 s of isAttack time.
					cCooldown = 2f;
					gIsAttacking = false;
					
				}
			
			}
			
			
			if (speedTime >= speedCooldown)
			{
				// Resetting weaponTimer makes the next attack wait weaponCooldown again.
				weaponTimer = 0;
				speedTime = 0;
				isCooldown = false;
				coolDownTimer = 0 ;
				isAttack = false;
				
				animss.SetLayerWeight(1, 0);
				
			}
			

			
		}
		
		else
		{
			isAttack = false;
		}
		
	}
	
	
	void OnCollisionExit(Collision hit1)
	{
		if (hit1.gameObject)
		{
			animss.SetLayerWeight(2, 0);
		}
	}
	
	void OnCollisionEnter (Collision hit)
	{
		
		if (hit.gameObject)
		{
			animss.SetBool("isGrounded",true);
		}
	}
	
	void OnTriggerEnter(Collider Bullet)
	{
		// A bullet costs one health point, starts the red flash and knocks the enemy back along
		// its local -z.
		if(Bullet.gameObject.tag == "playerBullet")
		{
			Instantiate(theParticles3,transform.position,transform.rotation);
			
			
			remainingHealth--;
			
			startFlashTime = true;
			
			
			rigidbody.AddRelativeForce(new Vector3(0, 0, -325));		
			
			print ("damaged");
		}
		
		
		if(Bullet.gameObject.tag == "playerSlash")
		{
			
			rigidbody.AddRelativeForce(new Vector3(0, 0, -425));
			
			
		}
		
		
		if(Bullet.gameObject.tag == "JumpEvent")
		{
		
		animss.SetBool("isGrounded",false);
		
		rigidbody.AddForce(0,700f,0f);
		}
		
		if(Bullet.gameObject.tag == "grenade")
		{
			// The kill itself happens at the next CheckForDeath in Update.
			remainingHealth = 0;
		
		}
		
		if(Bullet.gameObject.tag == "playerTwirl")
		{
		Destroy(Bullet.gameObject);
		}
		
		
	}
	
	void CheckForDeath() {	
		
		
		// At 150 or more units the enemy despawns and lowers the wave count, with no kill credit
		// or score.
		if (Vector3.Distance(transform.position, thePlayer.position) >= 150) {
				
				Spawner1.spawnCreepWave -= 1;
			
				Destroy(gameObject);
			
			
			}	
	
		else if (remainingHealth <= 0)
			{
				TutCounterScript.enemyTutKills ++;
				
				Spawner1.spawnCreepWave -= 1;
				
				Instantiate(theParticles,transform.position,transform.rotation);
				
				PlayerController.currentCombo += 1;
				PlayerController.comboTimer = 0;
				// The combo is raised first. For example, combo 2 becomes 3 and the score gains
				// 103.
				PlayerController.currentScore += 100 + PlayerController.currentCombo;
				
				
				Destroy(gameObject);
				
				
				print ("is destroyed");
				}
	}
	 
}
