/*
 * Starts the attached particle system and destroys its GameObject as soon as transSystem is no
 * longer alive.
 */
using UnityEngine;

public class StepSystem : MonoBehaviour {
	
	public ParticleSystem transSystem;
	public Transform thePlayer;
	public float MaxDist = 4f;
	public GameObject g;
	
	void Start() {
		particleSystem.Play();
	}
	
	// Update is called once per frame
	void Update () {
		if (transSystem.IsAlive()!= true)
		{
			Destroy (gameObject);
		}
	}
}
