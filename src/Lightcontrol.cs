using UnityEngine;

/// <summary>
/// Fades this object's light up from 0 at start.
/// </summary>
public class Lightcontrol : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		transform.light.intensity = 0.0f;
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		if(transform.light.intensity < 0.9f)
		{
			// Adds 0.001 per frame until it reaches 0.9; the rate depends on the frame rate (about
			// 15 s at 60 fps).
			transform.light.intensity += 0.001f;
		}
	}
	
}
