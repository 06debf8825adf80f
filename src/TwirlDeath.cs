using UnityEngine;

public class TwirlDeath : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter (Collider col)
	{
		
		// This object is removed on touching an enemy of either color or the floor.
		if(col.tag == "WhiteEnemy")
		{
			
			Destroy(gameObject);
		}
		if(col.tag == "BlackEnemy")
		{
			
			Destroy(gameObject);
		}
		if(col.tag == "Floor")
		{
			
			Destroy(gameObject);
		}
	}
	
	void OnCollisionEnter (Collision hit)
	{
		if(hit.gameObject)
		{
			
			Destroy(gameObject);
		}
		
	}
	
}
