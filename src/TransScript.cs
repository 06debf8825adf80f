using UnityEngine;

public class TransScript : MonoBehaviour {
	
	public ParticleSystem transSystem;
	
	void Start() {
		particleSystem.Play();
	}
	
	// Update is called once per frame
	void Update () {
		// Removes this object once transSystem has finished emitting and has no particles left.
		if (transSystem.IsAlive()!= true)
		{
			Destroy (gameObject);
		}
	}
}
