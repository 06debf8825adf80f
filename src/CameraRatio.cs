/*
 * At start, shrinks the camera viewport to a centred 16:9 rectangle, adding bars top and bottom on
 * narrower screens and at the sides on wider ones.
 */
using UnityEngine;

public class CameraRatio : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float targetAspect = 16.0f / 9;
     float deviceAspect = (float)Screen.width / Screen.height;
     float scaleHeight = deviceAspect / targetAspect;
     Camera cam = GetComponent<Camera>();
     
     // On a 4:3 screen, scaleHeight = 1.333 / 1.778 = 0.75, giving a height of 0.75 and bars of
     // 0.125 above and below. On a 21:9 screen, scaleHeight = 1.3125, so the width is 0.762 and it
     // is offset 0.119 from each side.
     if (scaleHeight < 1.0f)
     {
     	Rect rect = cam.rect;
     	
     	rect.width = 1.0f;
     	rect.height = scaleHeight;
     	rect.x = 0;
     	rect.y = (1.0f - scaleHeight) / 2.0f;
     	
     	cam.rect = rect;
     }
     else
     {
     	float scaleWidth = 1.0f / scaleHeight;
     	
     	Rect rect = cam.rect;
     	
     	rect.width = scaleWidth;
     	rect.height = 1.0f;
     	rect.x = (1.0f - scaleWidth) /2.0f;
     	rect.y = 0;
     	
     	cam.rect = rect;
     }
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
