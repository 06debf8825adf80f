/*
 * Drives the player character: each frame it reads mouse and keyboard input to move, jump, switch
 * between a twin-gun mode (isBlack) and a katana mode (isWhite), fire, slash, throw grenades and
 * charge, and it draws the health, stamina and grenade bars with the immediate-mode GUI. Update
 * runs a fixed order: pending charge effects first, then bar clamping and timers, then input,
 * regeneration, the delayed left-gun shot, death and damage checks. Many fields are static, so
 * other scripts share them, such as the facing flags that Projectile reads. The collision and
 * trigger callbacks only set flags (isAirborn, isBeingAttacked), and the next Update acts on them.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	//Health GUI
	public GUISkin healthSkin;
	public GUISkin healthSkin2;
	//Stamina GUI
	public GUISkin staminaSkin;
	//Grenade Meter
	public GUISkin grenadeMSkin;
		public GUISkin grenadeMSkin2;
	//Grenade State 
	public GUISkin GskinG;
	public GUISkin GskinG2;
	public GUISkin GskinG3;

	public AudioClip ShotClip;
	//Get NinjaCharacter/animation
	public Transform theCam;
	public Animation NinjaChar;
	private float weaponTimer;
	private float weaponTimer2;
	private float weaponTimer3;
	private float LastPress;
	private float secondTimer;
	/// <summary>
	/// Static, so every script sees one shared value; Start sets it to health.
	/// </summary>
	public static float remainingHealth;
	public static float comboTimer;
	private int tap;
	/// <summary>
	/// Counts jumps since the last landing. Jump raises it and Update zeroes it once isAirborn is
	/// false, so with maxJumps 2 the player gets a double jump.
	/// </summary>
	public static int curJumps;

	private Animator anim;
	public GUIText staminaCounter;
	public GUIText comboText;
	public GUIText scoreText;
	public static int currentScore;
	public static int currentCombo;

	public static bool canParallax;
	public static bool isAirborn;
	public static bool isBlack = true;
	public static bool isWhite;
	public bool transEmit;
	public static bool canMove = true;
	public static bool isLookLeft;
	public static bool isLookRight = true;
	public bool gunShot;
	public bool isBeingAttacked;
	/// <summary>
	/// Set in Start; lookLeft is lookRight turned 180° about Y.
	/// </summary>
	public static Quaternion lookLeft;
	public static Quaternion lookRight;
	/// <summary>
	/// Set to 1 by each jump and cleared by the aerial twirl, so the twirl works at most once per
	/// jump.
	/// </summary>
	public int aCounter;
	/// <summary>
	/// While this is 1 or more, Update skips CheckForCharge. A charge release or a twirl raises it,
	/// and it is zeroed once remainingStamina reaches 99, so charging stays locked until stamina
	/// refills.
	/// </summary>
	public static int chargeCounter;

	public Texture White;
	public Texture Black;
	
	//Prefabs	
	public GameObject slashPrefab;
    public GameObject bulletPrefab;
	public GameObject Ninja;
	public GameObject theParticles;
	public GameObject leftGun;
	public GameObject rightGun;
	public GameObject theKatana;
	public GameObject gunSpark;
	public GameObject grenadePrefab;
	public GameObject TwirlDmg;

	//Hide Prefabs
	private GameObject theKatana1;
	private GameObject[] Guns;
	
	//Change Materials
	public Material black;
	public Material white;
	
	//Caches grenadePrefab Transform from player
	public Transform TwirlSpawn;
	public Transform grenadeSpawn;
	public Transform LSSpawn;
	public Transform RSSpawn;
	public Transform transSpawn;
	public Transform leftbulletSpawn;
	public Transform rightbulletSpawn;
	public Transform leftGunSpawn;
	public Transform rightGunSpawn;
	public Transform theKatanaSpawn;
	public Transform slashSpawn;
	
	//Casche bullet spwan
	private Transform eBullet;
	private Transform eAttack;
	
	//Health variables
	public float healthBarLength;
	public float staminaBarLength;
	public float gMeterBarLength;
	public float remainingGMeter;
	public static float remainingStamina;
	
	//Attributes
	public float weaponCooldown3 = 0.025f;
	public float weaponCooldown2 = 0.5f;
	public float weaponCooldown = 0.0125f;
	private float staminaRegen = 1f;
	private float GMeterRegen = 1f;
	/// <summary>
	/// OnGUI sets this in katana mode to stamina minus the floored remaining stamina, so the more
	/// stamina is spent before a charge, the harder the push.
	/// </summary>
	private int strikeForce;
	private bool addCharge;
	private bool startChargeTimer;
	private bool isCharging = true;
	/// <summary>
	/// Delay for the left-gun shot: secondTimer grows at 2.75 per second, so the left gun fires 0.5
	/// / 2.75 ≈ 0.18 s after the right gun.
	/// </summary>
	private float secondGShot = 0.5f;
	private float fadeTime = 0.125f;
	private float comboFTimer = 5.000f;
	private int maxJumps = 2;
	public bool canJump = true;
	public bool startGTimer = false;
	public int slashLunge = 10;
	public int speed = 20;
	public int health = 25;
	public int enemyDMG = 1;
	public int stamina  = 100;
	public int GMeter = 100;

	/// <summary>
	/// Spawns both guns as children of their spawn points so they move with the player, and resets
	/// the static state along with the bars.
	/// </summary>
	void Start (){
		(Instantiate (leftGun, leftGunSpawn.position, leftGunSpawn.rotation) as GameObject).transform.parent = leftGunSpawn.transform;
		(Instantiate (rightGun, rightGunSpawn.position, rightGunSpawn.rotation) as GameObject).transform.parent = rightGunSpawn.transform;
		Instantiate (theParticles, transSpawn.transform.position, transSpawn.transform.rotation);
		isBlack = true;
		isWhite = false;
		weaponTimer = 0;
		canMove = true;
		anim = GetComponent<Animator>();
		comboText.color = new Color32(0,0,0,0);
		currentScore = 0;
		gunShot = false;
		currentCombo = 0;
		remainingHealth = health;
		remainingStamina = stamina;
		remainingGMeter = GMeter;
		Screen.showCursor = false;
		lookRight = transform.rotation;
		// Movement translates along local forward, so one Translate call moves the player in
		// whichever direction these rotations face.
		lookLeft = lookRight * Quaternion.Euler( 0f, 180f, 0f );
		isBlack = true;
		curJumps = 0;
	}

	
	void Update () { 
		
		// For about 0.125 s after a charge release, this spawns a new ChargeSlash every frame; at
		// 60 fps that is about eight objects.
		if(startChargeTimer){
			GameObject charge = Instantiate(slashPrefab,slashSpawn.position, slashSpawn.rotation) as GameObject;
			charge.name = "ChargeSlash";
			weaponTimer3 += Time.deltaTime * 0.2f;
			if (weaponTimer3 >= weaponCooldown3){
				weaponTimer3 = 0.0f;
				startChargeTimer = false;
			}
		}
		
		if(remainingStamina >= 99 ){
			chargeCounter = 0;
		}
		
		// Applies the charge push one frame after release, using the strikeForce computed in
		// OnGUI. For example, 20 stamina left gives strikeForce 80 and a force of forward × 1600.
		if (addCharge == true){
			rigidbody.AddForce(transform.forward * 20 * strikeForce);
			addCharge = false;
		}else {
			
		}
		
		// Sets the global gravity for every rigidbody, every frame.
		Physics.gravity = new Vector3(0f, -30f, 0f);
		if (currentCombo > 0){
			FadeIn();}
		scoreText.text = " Score :" + currentScore;
		comboText.text = " Combo X " +currentCombo;
		// Adjusting by 0 only clamps the values and recomputes the bar lengths after other code
		// changed the fields directly.
		AdjustRemainingStamina(0);
		AdjustRemainingHealth(0);
		AdjustRemainingGrenadeMeter(0);
			// After a right-gun shot, this accumulates the delay that CheckSecShoot uses to fire
			// the left gun.
			if(startGTimer == true){
				secondTimer += Time.deltaTime * 2.75f;
				gunShot = true;
			}
		
		// This changes the spark prefab itself, so only sparks spawned afterwards get the new
		// rotation.
		if (isLookLeft){
			gunSpark.particleSystem.startRotation = -9.395f;
		}else
			gunSpark.particleSystem.startRotation = 0f;
		
		// curJumps is raised inside CheckForInput, so this test sees the count from the previous
		// frame.
		if (curJumps >= maxJumps){
			canJump = false;		
		}
		if (isAirborn == false){
			canJump = true;
			curJumps = 0;
		}
		weaponTimer2 += Time.deltaTime * 2.0f;
		weaponTimer += Time.deltaTime * 2.5f;
		// While canMove is false (holding a ground charge), movement, firing and switching are
		// ignored, but regeneration and the charge check still run.
		if(canMove == true){
		CheckForInput();}
		else { 
		
		}
		CheckForGrenadeMeterRegen();
		CheckForStaminaRegen();
		CheckSecShoot();
		CheckForDeath();
		CheckForDamage();
		if (chargeCounter < 1){
		CheckForCharge();
		}
    }
	void OnGUI () {
	
		//HealthBar
		GUI.skin = healthSkin;
		GUI.Box (new Rect (17,Screen.height/5.03f,healthBarLength/2.19f,Screen.height/21), string.Empty);
		GUI.Label (new Rect(10, Screen.height / 7,Screen.width/5,Screen.height/25), "Byako");
		GUI.skin = healthSkin2;
		GUI.Box (new Rect (10,Screen.height/5f,Screen.width/9.5f,Screen.height/23), string.Empty);
		
		if (isBlack == true){
			
		//GrenadeStateBar
		if(remainingGMeter < 100){
			GUI.skin = grenadeMSkin2;
			// The negative height makes the box grow upward. With an 800-pixel screen and the
			// meter at 50, gMeterBarLength is 100 and the box rises 20 pixels.
			GUI.Box(new Rect(Screen.width / 18,Screen.height/1.032f,Screen.width/35, -gMeterBarLength / 5), string.Empty);
		}
		//Ready
		if(remainingGMeter >= 100){
			GUI.skin = GskinG3;
			GUI.Box(new Rect(Screen.width / 40,Screen.height/1.0789f,Screen.width/50,Screen.height/32), string.Empty);}
			
		if(remainingGMeter >= 100){
			GUI.skin = GskinG;
			GUI.Box(new Rect(Screen.width / 16.75f,Screen.height/1.0789f,Screen.width/50,Screen.height/32), string.Empty);}
		//Not Ready	
		if(remainingGMeter < 100){
			GUI.skin = GskinG2;
			GUI.Box(new Rect(Screen.width / 16.75f,Screen.height/1.0789f,Screen.width/50,Screen.height/32), string.Empty);}
		
		//GrenadeMeter
		GUI.skin = grenadeMSkin;
		GUI.Box(new Rect(Screen.width / 18.834595f,Screen.height/1.093f,Screen.width/30,Screen.height/18), string.Empty);
		
		
		}
		
		if (isWhite == true){
		
		//staminaBar
		GUI.skin = staminaSkin;
		// FloorToInt drops the fraction left by regeneration, so 63.7 shows as 63.
		int stamPercent = Mathf.FloorToInt(remainingStamina  / 1);
		// strikeForce is refreshed only here, and only in katana mode. It holds the stamina spent,
		// for example 100 - 63 = 37.
		strikeForce = stamina - stamPercent;
		staminaCounter.text = System.String.Format("{000}", stamPercent);
		GUI.Box(new Rect(10,Screen.height / 1.05f,staminaBarLength,Screen.height/50), string.Empty);
		GUI.Label (new Rect(10, Screen.height / 1.12f,Screen.width/5,Screen.height/25), " Stamina :" + stamPercent + "/" + stamina);}
			
	}
	
	//GrenadePrefab
	public void AdjustRemainingGrenadeMeter(int adj2){
	remainingGMeter += adj2;
		if (remainingGMeter<0){
			remainingGMeter = 0;}
		if (remainingGMeter > GMeter){
			remainingGMeter = GMeter;}
		if (GMeter<1){
			GMeter=1;}
		gMeterBarLength = (remainingGMeter * Screen.height) / 400;
	}
	
	//StaminaDamage and check
	public void AdjustRemainingStamina(int adj1){
		remainingStamina += adj1;
		if (remainingStamina < 0){
			remainingStamina = 0;
		}
		if (remainingStamina > stamina){
			remainingStamina = stamina;
		}
		if (stamina < 1){
			stamina = 1;
		}
		staminaBarLength = (remainingStamina * Screen.width) / 400;
	}
	
	//HealthDamage and check
	public void AdjustRemainingHealth(int adj){
		remainingHealth += adj;
		if (remainingHealth < 0){
			remainingHealth = 0;
		}
		if (remainingHealth > health){
			remainingHealth = health;
		}
		if (health < 1){
			health = 1;
		}
		healthBarLength = (remainingHealth * Screen.width) / 120;	
	}
	
	//All Input
	void CheckForInput (){
		
		//Grenade
		if(Input.GetKeyDown (KeyCode.Mouse1) && isBlack == true && remainingGMeter >= 100){
			Instantiate(grenadePrefab,grenadeSpawn.position, grenadeSpawn.rotation);
			remainingGMeter -= 100;}
		
		// Aerial twirl in katana mode: it needs a jump since the last twirl (aCounter) and costs
		// 75 stamina. It also raises chargeCounter, which blocks ground charging until stamina is
		// back at 99.
		if(Input.GetKeyDown (KeyCode.Mouse1) && isWhite == true && isAirborn == true && aCounter > 0 && remainingStamina >= 75){
			chargeCounter ++;
			rigidbody.AddForce(0, 300, 0);
			aCounter = 0;
			remainingStamina -= 75;
			(Instantiate(TwirlDmg,TwirlSpawn.position, TwirlSpawn.rotation) as GameObject).transform.parent = TwirlSpawn.transform;
		}

		//Shoot/Slash
		if(Input.GetKey(KeyCode.Mouse0) && isBlack == true){
		Shoot();
		print("isShooting");
		} 
		else if (Input.GetKey(KeyCode.Mouse0) && isWhite == true){
		Slash();
		}
		//Change Weapon
		if(Input.GetKeyDown(KeyCode.Space) && isBlack == true) {
			// Destroys every object in the scene tagged Gun, not only this player's guns.
			Guns = GameObject.FindGameObjectsWithTag("Gun");
				for(int i=0; i<Guns.Length; i++){
                Destroy(Guns[i]);}
				(Instantiate (theKatana, theKatanaSpawn.position, theKatanaSpawn.rotation) as GameObject).transform.parent = theKatanaSpawn.transform;
				Instantiate (theParticles, transSpawn.transform.position, transSpawn.transform.rotation);
				isBlack = false;
				isWhite = true;
		} else if(Input.GetKeyDown(KeyCode.Space) && isWhite == true){
				theKatana1 = GameObject.FindGameObjectWithTag("Katana");
                Destroy (theKatana1);
				(Instantiate (leftGun, leftGunSpawn.position, leftGunSpawn.rotation) as GameObject).transform.parent = leftGunSpawn.transform;
				(Instantiate (rightGun, rightGunSpawn.position, rightGunSpawn.rotation) as GameObject).transform.parent = rightGunSpawn.transform;
				Instantiate (theParticles, transSpawn.transform.position, transSpawn.transform.rotation);
				isBlack = true;
				isWhite = false;
					
		}
		
		//Look right/Move right
		if(Input.GetKey(KeyCode.D)) {
			transform.rotation = lookRight;
			transform.Translate(new Vector3 (0,0,speed * Time.deltaTime));
			isLookRight = true;
			isLookLeft = false;
		}
		else {

		}
		
		//Look left/Move left
		if(Input.GetKey(KeyCode.A)) {
			transform.rotation = lookLeft;
			transform.Translate(new Vector3 (0,0,speed * Time.deltaTime));
			isLookRight = false;
			isLookLeft = true;
		}
		else {
		}
		
		//Jump
		if(Input.GetKeyDown(KeyCode.W) && canJump == true){
			Jump();
		}
	}

	//PlayerMovements
	void Jump () {
		curJumps ++;
			rigidbody.AddForce(0, speed * 65, 0);
			aCounter = 1;
			isAirborn = true;
	}
	
	/// <summary>
	/// When weaponTimer2 passes the cooldown, this spawns one slash parented to slashSpawn and
	/// restarts the timer.
	/// </summary>
	void Slash () {
		if (weaponTimer2 >= weaponCooldown2){
			(Instantiate(slashPrefab,slashSpawn.position, slashSpawn.rotation) as GameObject).transform.parent = slashSpawn.transform;
			weaponTimer2 = 0;
		
		}
		
	}
	
	/// <summary>
	/// Fires the right gun and arms the left one: startGTimer makes Update grow secondTimer until
	/// CheckSecShoot fires the second bullet and clears both flags.
	/// </summary>
	void Shoot () {
		if (weaponTimer >= weaponCooldown){
			GameObject theProjectile = Instantiate(bulletPrefab,rightbulletSpawn.position, rightbulletSpawn.rotation) as GameObject;
			(Instantiate(gunSpark, RSSpawn.transform.position, RSSpawn.transform.rotation) as GameObject).transform.parent = RSSpawn.transform;
			theProjectile.rigidbody.AddForce(transform.forward * 100);
			startGTimer = true;
			weaponTimer = 0;
			audio.PlayOneShot(ShotClip);
		}
	}
	void CheckSecShoot () {
		if(gunShot && secondTimer >= secondGShot){
			GameObject theProjectile = Instantiate(bulletPrefab,leftbulletSpawn.position, leftbulletSpawn.rotation) as GameObject;
			(Instantiate(gunSpark,LSSpawn.transform.position, LSSpawn.transform.rotation) as GameObject).transform.parent = LSSpawn.transform;
			theProjectile.rigidbody.AddForce(transform.forward * 100);
			secondTimer = 0;
			startGTimer = false;
			gunShot = false;
			audio.PlayOneShot(ShotClip);
		}
	}
	
	//CheckForPlayerJump
	void OnCollisionEnter(Collision hit){
		if(hit.gameObject){
			isAirborn = false;
		}
	}
	
	//CheckForDamage
	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "enemyAttack1" && isBeingAttacked == false){
			isBeingAttacked = true;
			rigidbody.AddRelativeForce(-100,100,0);
			Destroy(col.gameObject);
			print("beingAttacked");
		}
		if(col.gameObject.tag == "enemyAttack" && isBeingAttacked == false){
			isBeingAttacked = true;
			rigidbody.AddRelativeForce(-800,500,0);
			Destroy(col.gameObject);
			print("beingAttacked");
		}
		if(col.gameObject.tag == "enemyBullet" && isBeingAttacked == false){
			isBeingAttacked = true;
			Destroy(col.gameObject);
		}
		
	}
	//CheckForDamage
	void CheckForDamage(){
		if (isBeingAttacked == true){
			remainingHealth --;
			isBeingAttacked = false;
		}
	}
	//CheckForCombo
	void CheckForCombo(){
		comboTimer += Time.deltaTime;
		FadeOut();
		}
	void FadeIn(){
		comboText.color = new Color(1,0,0,1);
		CheckForCombo();
		}
	/// <summary>
	/// Alpha is fadeTime × deltaTime, about 0.002 at 60 fps, so the text is effectively hidden; the
	/// ComboAudio thresholds are set to 10 and 25.
	/// </summary>
	void FadeOut(){
		if (comboTimer >= comboFTimer){
		currentCombo = 0;
		comboTimer = 0;
		comboText.color = new Color (0, 0, 0, fadeTime * Time.deltaTime);
		ComboAudio.killingCombo = 10;
		ComboAudio.killingCombo2 = 25;
		
		
		}
	}
	void CheckForDeath (){
	//If Hp = 0
		if(remainingHealth <= 0){
			Destroy(gameObject);
			}
	}
	/// <summary>
	/// Adds 20 per second while stamina is below the maximum. It can overshoot by a fraction, which
	/// AdjustRemainingStamina clamps in the next frame.
	/// </summary>
	void CheckForStaminaRegen () {
		if (remainingStamina < stamina) {
			remainingStamina += staminaRegen * Time.deltaTime * 20;
		}
	}
	
	void CheckForGrenadeMeterRegen () {
		if (remainingGMeter < GMeter) {
			remainingGMeter += GMeterRegen * Time.deltaTime * 30;
		}
	}
	
	/// <summary>
	/// Holding the right button on the ground in katana mode freezes movement and drains 100
	/// stamina per second (net 80 with regeneration). Releasing costs 40 more, frees movement and
	/// queues the push and the charge slashes for the next Update.
	/// </summary>
	void CheckForCharge () {
		if (Input.GetKey (KeyCode.Mouse1) && isWhite == true && isAirborn == false){
		canMove = false;
		if (isCharging == true){
		remainingStamina -= staminaRegen * Time.deltaTime * 100;}}
			else if (Input.GetKeyUp(KeyCode.Mouse1) && isWhite == true && isAirborn == false){
				remainingStamina -= 40;
				startChargeTimer = true;
				chargeCounter ++;
				canMove = true;
				addCharge = true;
			}
	}
}
