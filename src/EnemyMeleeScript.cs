using UnityEngine;

public class EnemyMeleeScript : MonoBehaviour {

	public ParticleSystem transSystem;
	
	public GameObject myRotation;
	
	public Transform thePlayer;
	// Use this for initialization
	void Start () {
		particleSystem.Play();
	}
	
	// Update is called once per frame
	void Update () {
		// The object lives until transSystem has no live particles.
		if(!transSystem.IsAlive())
		{
			Destroy(gameObject);
		}
	}
}
