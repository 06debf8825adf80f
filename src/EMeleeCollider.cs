/*
 * Acts as a short-lived enemy melee hit volume that removes itself on touching the Player and
 * otherwise within half a second.
 */
using UnityEngine;

public class EMeleeCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	void Update () {
		// Destroy is scheduled again every frame, but the first call already ends the object 0.5 s
		// after its first Update.
		Destroy(gameObject,.5f);
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player")
		{
			Destroy(gameObject);
		}
	}
}
