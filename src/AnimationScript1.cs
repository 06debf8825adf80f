/*
 * Drives a Mecanim Animator through the speed, counter and isCharged parameters and through layer
 * weights 1 to 5. A weight of 1 overlays an action and a weight of 0 removes it. Input is read
 * only while PlayerController.canMove is true; otherwise movement and layers 1 to 4 are cleared.
 * The static fields grounded and lungeTimer are shared state: collisions set grounded, and
 * CheckForCharge starts the lunge timer that Update later expires.
 */
using UnityEngine;

public class AnimationScript1 : MonoBehaviour {
	
	private float LastPress;
	
	private float v ;
	private float h ;
	
	/// <summary>
	/// Any collision sets this true and any collision exit sets it false, whatever the other object
	/// is.
	/// </summary>
	public static bool grounded = true;
	
	private float startGTimer;
	public bool isGTimer;
	private bool isCharged;
	/// <summary>
	/// startGTimer advances at 0.809443 per second, so layer 3 drops after about 0.292 / 0.809443 ≈
	/// 0.36 s of real play time.
	/// </summary>
	private float gThrowTime = .292f;
	private float cTime = 1f;
	public static bool lungeTimer;
	private float lTimer;
	
	private AnimationState Shooting;
	public GameObject Floor;
	public GameObject theTwirl;
	private Animator anim;
	public bool attack = true;
	
	public Transform Pelvis;
	public Transform PTwist;
	public Transform Torso;
	public Transform LHIP;
	public Transform RHIP;
	public Transform RShoulder;
	public Transform LShoulder;
	private AnimationState Shoot;
	
	
	private AnimatorStateInfo layer1CurrentState;
	private AnimatorStateInfo layer2CurrentState;
	private AnimatorStateInfo layer3CurrentState;
	
	private int tap;
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		v = Input.GetAxis("Vertical");
		h = Input.GetAxis("Horizontal");
		anim.SetFloat("speed",v);
	    anim.SetFloat("direction",h);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Charging is checked only while PlayerController.chargeCounter is below 1.
		if(PlayerController.chargeCounter < 1)
		{
			CheckForCharge();
		}
		
		
		if(lungeTimer)
		{
			lTimer += Time.deltaTime;
		}
		
		// About 1 s after the charge is released, the charge layer 5 and the isCharged parameter
		// are cleared and the lunge timer stops.
		if(lTimer >= cTime)
		{
			anim.SetLayerWeight(5, 0);
			anim.SetBool("isCharged", false);
			lTimer = 0f;
			lungeTimer = false;
		}
		
		if(PlayerController.canMove)
		{
			CheckForInput();
		}
		else
		{
			// Layer 5 is left alone here, so a running lunge still finishes on its own timer.
			anim.SetFloat("speed", 0);
			anim.SetLayerWeight(1, 0);
			anim.SetLayerWeight(2, 0);
			anim.SetLayerWeight(3, 0);
			anim.SetLayerWeight(4, 0);
		}
		
		// The limit is tested before the increment, so the reset happens in the frame after the
		// timer crosses it.
		if (startGTimer >= gThrowTime)
		{
			anim.SetLayerWeight(3, 0);
			isGTimer = false;
			startGTimer = 0f;
		}
		
		if (isGTimer)
		{	
			startGTimer += 0.809443f * Time.deltaTime;
		}
		else
		{
			startGTimer = 0f;
		}
		

		
	}
	
	
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject)
		{
			grounded = true;
			anim.SetLayerWeight(4, 0);
			anim.SetInteger("counter", 0);
		}
	}
	
	void CheckForInput()
	{
		
		if (Input.GetKey(KeyCode.A) || Input.GetKey (KeyCode.D))
		{
			anim.SetFloat("speed",3f);
		}
		else
		{
			anim.SetFloat("speed", 0);
		}
		
		if (grounded && Input.GetKeyDown (KeyCode.W))
		{
			grounded = false;
			// counter 1 is the first jump and 2 is a press made while airborne. OnCollisionEnter
			// sets it back to 0.
			anim.SetInteger("counter", 1);
		}
		
		// A W press in the air sets the double jump's counter.
		else if (!grounded && Input.GetKeyDown (KeyCode.W))
		{
			anim.SetInteger("counter", 2);
		}
		
		
		
		if (Input.GetKeyDown (KeyCode.Mouse1) && PlayerController.isBlack)
		{
			isGTimer = true;
			anim.SetLayerWeight(3, 1f);
		}
		
		// The air-attack layer 4 needs white, airborne and at least 75 stamina. It stays on until
		// a collision clears it.
		if(Input.GetKeyDown (KeyCode.Mouse1) && PlayerController.isWhite && !grounded && PlayerController.remainingStamina >= 75f)
		{
			anim.SetLayerWeight(4, 1f);
		}
		
		// Layers 2 and 1 are held only while Mouse0 is held, for black and white respectively.
		if(Input.GetKey (KeyCode.Mouse0) && PlayerController.isBlack)
		{
			anim.SetLayerWeight(2, 1f);
			
		}
		else
		{
			anim.SetLayerWeight(2, 0);
		}
		
		if (Input.GetKey (KeyCode.Mouse0) && PlayerController.isWhite)
		{
			anim.SetLayerWeight(1, 1f);
		}
		else
		{
			anim.SetLayerWeight(1, 0);
		}
			
	
	}
	
	void CheckForCharge()
	{
		// While Mouse1 is held, the charge pose on layer 5 is shown. On the release frame GetKey
		// is already false, so the else-if fires and the lunge starts.
		if (Input.GetKey(KeyCode.Mouse1) && PlayerController.isWhite && !PlayerController.isAirborn)
		{
			anim.SetLayerWeight(5, 1f);
			isCharged = true;
		}
		else if (Input.GetKeyUp(KeyCode.Mouse1) && PlayerController.isWhite && !PlayerController.isAirborn)
		{
			anim.SetBool("isCharged", true);
			isCharged = false;
			lungeTimer = true;
		}
	}
	
	void OnCollisionExit()
	{
		grounded = false;
	}
}
