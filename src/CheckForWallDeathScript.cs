using UnityEngine;

public class CheckForWallDeathScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Walls remove themselves once the static wall-destroyed flag is set.
		if (genericPounderBlack.isWallDestroyed)
		{
			Destroy(gameObject);
		}
	}
}
