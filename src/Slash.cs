using UnityEngine;

/// <summary>
/// Slash hitbox that removes itself after time seconds.
/// </summary>
public class Slash : MonoBehaviour {
	private int speed = 10;
public float time = 0.125f;
	void Start () {
		Destroy(gameObject,time);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
