/*
 * Plays the legacy Animation clips on this character from raw input every frame, reading the
 * shared PlayerController flags isBlack, isWhite and curJumps to choose between shooting and melee
 * and to re-arm jumping. Idle and Run play on the base layer, and the action clips are put on
 * layer 1 so they play over them. The jump and jump2 flags are set by Update and by the collision
 * callbacks, so the order of W presses and ground contacts decides which jump branch runs.
 */
using UnityEngine;

public class AnimationScript : MonoBehaviour {
	
	private float LastPress;
	private float timer;
	
	private float v ;
	private float h ;
	
	private int Attacks;
	private bool jump;
	private bool jump2;
	
	private float Ctime = 1f;
	private float Atime = 5f;
	private float Aspeed = 2f;
	private float Jtime = 4f;
	private float Stime = 1f;
	private float shootTime =.2083333f;
	
	private bool startATimer;
	
	private AnimationState Shooting;
	public GameObject Floor;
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
	private int jumpHash = Animator.StringToHash("Jump");
	
	private int tap;
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		v = Input.GetAxis("Vertical");
		h = Input.GetAxis("Horizontal");
		// Layer 1 clips override the base-layer Idle and Run. Clamp makes a one-shot clip hold its
		// last frame instead of looping like the default set just above.
		animation.wrapMode = WrapMode.Loop;
		animation["Shoot"].layer = 1;
		animation["Jump"].layer = 1;
		animation["Attack"].layer = 1;
		animation["Attack2"].layer = 1;
		animation["Attack3"].layer = 1;
		animation["RunShoot"].layer = 1;
		animation["Attack1"].wrapMode = WrapMode.Clamp;
		animation["Attack2"].wrapMode = WrapMode.Clamp;
		animation["Attack3"].wrapMode = WrapMode.Clamp;
		animation["Jump"].wrapMode = WrapMode.Clamp;
		animation["Shoot"].wrapMode = WrapMode.Clamp;
		animation["RunShoot"].wrapMode = WrapMode.Clamp;
		StopAnim();
		Shooting = animation["Shoot"];
	
	}
	
	// Update is called once per frame
	void Update () {
		timer = Time.timeSinceLevelLoad;
	// Atime is a 5-second countdown that runs only while startATimer is set. It drops by 1 per
	// second and is reset to 5 when it reaches zero.
	if (Atime <= 0)
		{
			Atime = 5f;
			startATimer = false;
		}
		
	if (startATimer)
		{
			Atime -= (1f)* Time.deltaTime;
			
		}
		
		// When no key is held at all, every action and run clip is stopped and the character falls
		// back to Idle.
		if(!Input.anyKey)
		{
			animation.Stop("Attack3");
			animation.Stop("Attack2");
			animation.Stop("Attack1");
			animation.Stop("Shoot");
			animation.Stop("Run");
			animation.Stop("RunShoot");
			animation.CrossFade("Idle");
			animation.Play("Idle");
		}
		
		
		
		// 0.2 is a dead zone on the horizontal axis, so small stick drift does not start the Run
		// clip.
		if(Mathf.Abs(Input.GetAxis ("Horizontal")) > .2f)
		{
			animation.Stop("Idle");
			animation.Stop("RunShoot");
			animation.CrossFade("Run");
			animation.Play("Run");	
		}
		
		// This branch is checked first, so while jump2 is true a W press always lands here. The
		// else-if below runs only once jump2 is false and jump is still true, and it restarts Jump
		// from its first frame.
		if(Input.GetKeyDown (KeyCode.W) && jump2)
		{
			animation.Stop("Idle");
			animation.Stop("Run");
			animation.Stop("RunShoot");
			animation.CrossFade("Jump");
			jump = true;
		}
		
		else if(Input.GetKeyDown (KeyCode.W) && jump)
		{
			animation.Stop("Idle");
			animation.Stop("Run");
			animation.Stop("Jump");
			animation.Stop("RunShoot");
			animation.Play("Jump");
			jump2 = false;
		}
		//------Shooting and Attacking in Idle and Run poses--
		
		if(Input.GetKey (KeyCode.Mouse0) && PlayerController.isBlack)
		{
			animation.Stop("Idle");
			if(Mathf.Abs(Input.GetAxis ("Horizontal")) <= .2f) animation.Stop("Run");
			animation.Stop("RunShoot");
			animation.Play("Shoot");
			
		}
		
		if(Input.GetKeyDown (KeyCode.Mouse0) && PlayerController.isWhite)
		{
			Combo();
		}
		
		// While running and firing in black, RunShoot replaces Shoot. Its mixing transforms limit
		// it to the shoulders, so the legs keep playing Run.
		if (animation.IsPlaying ("Run") && Input.GetKey(KeyCode.Mouse0) && PlayerController.isBlack)
		{
			animation.Stop("Idle");
			
			animation.Stop("Shoot");
			
			animation.Play("RunShoot");
			animation["RunShoot"].AddMixingTransform(RShoulder);
			animation["RunShoot"].AddMixingTransform(LShoulder);
		}
		
		CheckForAnimations();
		
		
		// Once PlayerController.curJumps is zero or below, Jump is stopped and jump2 is re-armed
		// for the next first jump.
		if (PlayerController.curJumps <= 0 && !jump2)
		{
			animation.Stop("Jump");
			jump2 = true;
		}

		
	}
	
	void StopAnim()
	{
		animation.Stop();
	}
	
	void Combo()
	{
		
		animation.Stop("Idle");
		animation.Play("Attack3");

	}
	
	
	void OnCollisionEnter(Collision hit)
	{
		// Any existing object passes this test, so every collision ends the jump.
		if (hit.gameObject)
		{
			animation.Stop("Jump");
			jump = false;
		}
	}
	
	/// <summary>
	/// Leaving contact while jump2 is armed plays Jump and uses up jump2. Any other exit stops the
	/// clip.
	/// </summary>
	void OnCollisionExit(Collision hit)
	{
		if (hit.gameObject && jump2)
		{
			animation.Play("Jump");
			jump2 = false;
			
		}
		else 

			animation.Stop("Jump");
		
	}
	
	
	
	/// <summary>
	/// This runs every frame and currently does nothing.
	/// </summary>
	void CheckForAnimations()
	{
	}

	
}
