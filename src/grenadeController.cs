/*
 * Thrown projectile: Start gives it a relative force of 650 along x and 420 along y. Its first
 * collision with any object spawns two explosion effects at its position and destroys it.
 */
using UnityEngine;

public class grenadeController : MonoBehaviour {

	public bool isTiming;
	
	public GameObject explosionParticles;
	public GameObject explosionParticles2;
	
	private float grenadeDeadTime = 2f; 
	private float grenadeTime;
	
	
	// Use this for initialization
	void Start () {
		
		isTiming = true;
		
		
		rigidbody.AddRelativeForce(new Vector3(650f,420, 0)); 
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
	
	void OnCollisionEnter (Collision hit)
	{
		
		if (hit.gameObject)
		{
			
			Instantiate(explosionParticles2,transform.position,transform.rotation);
			
		Instantiate(explosionParticles,transform.position,transform.rotation);
		
		
		Destroy (gameObject);
		
		}
		
	}
}
