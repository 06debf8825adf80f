using UnityEngine;

/// <summary>
/// Plays its effect on start and removes the object once the assigned particle system has finished.
/// </summary>
public class GrenadeScript : MonoBehaviour
{
    
    public ParticleSystem transSystem;
    
	// Use this for initialization
	void Start () 
    {
        particleSystem.Play();
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Only transSystem is checked, so the object stays alive until that system, not the played
        // one, is done.
        if (transSystem.IsAlive() == false)
        { 
            Destroy(gameObject);
        }
	}
}
