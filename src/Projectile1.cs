/*
 * Enemy bullet: it moves along its local Y axis at projectileSpeed units per second and lasts 0.75
 * s (7.5 units at speed 10). When it touches the Player tag, it spawns a spark and removes itself.
 */
using UnityEngine;

public class Projectile1 : MonoBehaviour {
	public GameObject sparkPrefab;
	public Transform hitPlace;
	public float projectileSpeed = 10;
	public int projectileDamage = 100;
	
	void Start (){
		Destroy(gameObject,0.75f);
	}
	
	void Update ()
	{
		Move ();
	}
	void Move ()
	{
		transform.Translate(new Vector3(0,projectileSpeed * Time.deltaTime, 0));
	}

	void OnTriggerEnter (Collider Col){
		if (Col.tag == "Player") {
		ContactAScript.isSparks = true;
		Instantiate(sparkPrefab,hitPlace.transform.position, hitPlace.rotation);
			Destroy(gameObject);
			}
	}
	
}
