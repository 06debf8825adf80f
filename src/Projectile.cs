/*
 * Player bullet: it flies along its local Y axis and removes itself after 0.25 s, or sooner when
 * it touches an object tagged WhiteEnemy, BlackEnemy or Floor. On a hit it sets
 * ContactAScript.isSparks and leaves a spark at hitPlace, turned to match thePlayer.
 */
using UnityEngine;

public class Projectile : MonoBehaviour {
	public GameObject Enemy;
	 Quaternion lookLeft;
	 Quaternion lookRight;
	public Rigidbody bull;
	public GameObject sparkPrefab;
	public Transform hitPlace;
	public Transform thePlayer;
	public float projectileSpeed = 10;
	public int projectileDamage = 100;
	
	void Start (){
		// At projectileSpeed 10, Move covers 50 units per second, so this gives about 12.5 units
		// of travel from Translate alone.
		Destroy(gameObject,0.25f);
	}
	
	void Update ()
	{
		if (PlayerController.isLookLeft){
			sparkPrefab.particleSystem.startRotation = -9.395f;
		}else
			sparkPrefab.particleSystem.startRotation = 0f;
		Move ();
	}
	void Move ()
	{
		transform.Translate(new Vector3(0,projectileSpeed * Time.deltaTime *5, 0));
	}

	void OnTriggerEnter (Collider Col){
		if (Col.tag == "WhiteEnemy") {
		ContactAScript.isSparks = true;
		Instantiate(sparkPrefab,hitPlace.transform.position, thePlayer.rotation);
		print ("sparked");
			Destroy(gameObject);
			}
		if (Col.tag == "BlackEnemy") {
			ContactAScript.isSparks = true;
			Instantiate(sparkPrefab,hitPlace.transform.position, thePlayer.rotation);
			print ("sparked");
			Destroy(gameObject);
		}
		if (Col.tag == "Floor") {
			ContactAScript.isSparks = true;
			Instantiate(sparkPrefab,hitPlace.transform.position, thePlayer.rotation);
			print ("sparked");
			Destroy(gameObject);
		}
	}
}
