/*
 * Once at Start, it stretches this object's x scale and x position, each only if its flag is set,
 * by 480/800 × width/height. That factor is 1 on an 800×480 screen.
 */
using UnityEngine;

public class MultiResGameObject : MonoBehaviour
{  
	public bool MultiresPosition = true;
	
	public bool MultiresScale = true;
	// Use this for initialization
	
	void Start()
		{float screenWidth = Screen.width;
		 float screenHeight = Screen.height;
		float scaleX = transform.localScale.x;
		float scaleY = transform.localScale.y;
		// Example: on 1280×720, the factor is 0.6 × 1.7778 ≈ 1.067, so a scale of 1 becomes about
		// 1.067.
		float W1max = scaleX * 480 / 800 * screenWidth / screenHeight;
		float W2max = scaleY *800 / 480 * screenWidth / screenHeight;
		if (MultiresScale)
			transform.localScale = new Vector3(W1max, transform.localScale.y, transform.localScale.z);
		if(MultiresPosition)
		{			
			float x = transform.localPosition.x * 480 / 800 * screenWidth / screenHeight;
			transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
		}
		
	}
}
