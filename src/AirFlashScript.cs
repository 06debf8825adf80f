using UnityEngine;

/// <summary>
/// Tints theMaterial red for flashTimed (0.1 s) once a player bullet enters the trigger.
/// </summary>
public class AirFlashScript : MonoBehaviour {
	
	public bool startFlashTime;
	private float startFlashTimer;
	private float flashTimed = .1f;
	public GameObject theMaterial;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (startFlashTime)
		{
			startFlashTimer += Time.deltaTime;
			// A new material copy is made every frame while flashing, so the tint never reaches
			// the shared material used by other renderers.
			Material old = theMaterial.renderer.material;
			theMaterial.renderer.material = Instantiate(old) as Material;
			Destroy(old);
			theMaterial.renderer.material.color = new Color (1f,.05f,.02f);
		}
		else
		{
			theMaterial.renderer.material.color = Color.white;
		}
		if (startFlashTimer >= flashTimed)
		{
			startFlashTime = false;
			startFlashTimer = 0f;
		}
	
	}
	
	
	void OnTriggerEnter (Collider Bullet)
	{
		if (Bullet.gameObject.tag == "playerBullet")
		{
			startFlashTime = true;
		}
	}
}
