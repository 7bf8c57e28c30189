/*
 * At Start it switches the screen to auto-rotation and multiplies this object's x scale and x
 * position by 480/800 × width/height, leaving y and z unchanged. MultiScaleX applies the position
 * part of the same factor to any object passed in.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour
{
	public float x;
	public float y;

	private SpriteRenderer render;
	// Use this for initialization


	void Start()
	{								
		Screen.orientation = ScreenOrientation.AutoRotation;
		render = gameObject.GetComponent<SpriteRenderer>();
		Vector3 center = Camera.main.WorldToScreenPoint(render.transform.localScale);
		
		
		float screenWidth = Screen.width;
		float screenHeight =Screen.height;
		float scaleX = transform.localScale.x;	
		float scaleY = transform.localScale.y;
			
		float W1max = scaleX * 480 / 800 * screenHeight / screenWidth;
		float W2max = scaleX * 480 / 800 * screenWidth / screenHeight;
		
		float W3max = scaleX * 800 / 480 * screenWidth / screenHeight ;
		float W4max = scaleX * 800 / 480 * screenHeight / screenWidth ;
		
		
		float W1maxY = scaleY * 480 / 800 * screenHeight / screenWidth;
		float W2maxY = scaleY * 480 / 800 * screenWidth / screenHeight;
		
		float W3maxY = scaleY * 800 / 480 * screenWidth / screenHeight ;
		float W4maxY = scaleY * 800 / 480 * screenHeight / screenWidth ;

		
		// Example: on 1920×1080 the factor is 0.6 × 1.7778 ≈ 1.067; on a 480×800 portrait screen
		// it is 0.6 × 0.6 = 0.36.
		transform.localScale = new Vector3(W2max,transform.localScale.y,transform.localScale.z);	
		
		// The position is scaled from the current local x, so an x of 0 stays at 0.
		float temp = transform.localPosition.x * 480 / 800 * screenWidth / screenHeight;
		transform.localPosition = new Vector3(temp, transform.localPosition.y, transform.localPosition.z); 

	}
	/// <summary>
	/// Each call multiplies the current local x again, so calling it twice on the same object
	/// compounds the factor.
	/// </summary>
	public static void MultiScaleX(GameObject obj){
		
		
		float temp = obj.transform.localPosition.x * 480 / 800 * Screen.width / Screen.height;
		obj.transform.localPosition = new Vector3(temp,obj.transform.localPosition.y,obj.transform.localPosition.z);		
	}
	
	
}
