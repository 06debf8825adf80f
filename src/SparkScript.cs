/*
 * Particle effect that plays when created and shifts along its local X axis at 10 units per second
 * while A or D is held. It removes its object once transSystem is no longer alive.
 */
using UnityEngine;

public class SparkScript : MonoBehaviour {
	public ParticleSystem transSystem;
	public GameObject myRotation;
	public GameObject gunShot;
	
	private int speed = 10;
	
	// Use this for initialization
	void Start () {
		particleSystem.Play();
	}
		
	void Update () {
	CheckForInput();
	if(!transSystem.IsAlive()){
		 Destroy(gameObject);
	}
	}
	
	void CheckForInput () {
	if(Input.GetKey(KeyCode.D)){
		 transform.Translate (new Vector3(speed * Time.deltaTime,0,0));
		}
	if(Input.GetKey(KeyCode.A)){
		 transform.Translate (new Vector3(-speed * Time.deltaTime,0,0));
		}
	}
}
