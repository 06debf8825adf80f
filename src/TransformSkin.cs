/*
 * Sets the material's main texture each frame from PlayerController's colour flags; if both flags
 * are true, White wins because it is applied last.
 */
using UnityEngine;

public class TransformSkin : MonoBehaviour 
{
	public Texture Black;
	public Texture White;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(PlayerController.isBlack == true)
		{
			renderer.material.mainTexture = Black;
		}
		if(PlayerController.isWhite == true)
		{
			renderer.material.mainTexture = White;
		}
	}
}
