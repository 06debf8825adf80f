using UnityEngine;

/// <summary>
/// Same lifetime rule as the grenade effect: destroyed when transSystem is no longer alive.
/// </summary>
public class ImpactSparkScript : MonoBehaviour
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
