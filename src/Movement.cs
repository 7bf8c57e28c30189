/*
 * Drives a traffic car forward each frame unless any of three parallel forward rays, 8 units long,
 * hits something. The rays start at world z offsets 0.4, 0 and −0.4. A hit tagged "Collider" calls
 * notcondition(false) on the Taffic component of the Main Camera object. A hit tagged "destroy",
 * or entering any trigger, destroys the car. Only when all three rays are clear does it call
 * notcondition(true) and move.
 */
using UnityEngine;


public class Movement : MonoBehaviour {
	
	private RaycastHit hit;

	GameObject mainCamera;
	
	Taffic taffic;
	
	bool control;
	
	// Use this for initialization
	void Start () {
		mainCamera =  GameObject.Find("Main Camera");
	}
	
	// Update is called once per frame
	void Update () {
		
		// Taffic is fetched again every frame from the camera object found in Start.
		taffic = mainCamera.GetComponent<Taffic>();
		
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		control = true;
		// The offsets are added in world space, so they do not turn with the car.
		if(Physics.Raycast(transform.position + new Vector3(0f,0f,0.4f), forward, out hit, 8))
		{
			control = false;
			if(hit.collider.tag == "Collider")
			{
				Debug.DrawLine(transform.position + new Vector3(0f,0f,0.4f), hit.point, Color.red);
				
				taffic.notcondition(false);
			}
			if(hit.collider.tag=="destroy"){
				Destroy(transform.gameObject);
			}
		}
		
		if(Physics.Raycast(transform.position + new Vector3(0f,0f,0f), forward, out hit, 8))
		{
			control = false;
			if(hit.collider.tag == "Collider")
			{
				Debug.DrawLine(transform.position + new Vector3(0f,0f,0f), hit.point, Color.red);
				
				taffic.notcondition(false);
			}
			if(hit.collider.tag=="destroy"){
				Destroy(transform.gameObject);
			}
		}
		
		if(Physics.Raycast(transform.position + new Vector3(0f,0f,-0.4f), forward, out hit, 8))
		{
			control = false;
			if(hit.collider.tag == "Collider")
			{
				Debug.DrawLine(transform.position + new Vector3(0f,0f,-0.4f), hit.point, Color.red);
				
				taffic.notcondition(false);
			}
			if(hit.collider.tag=="destroy"){
				Destroy(transform.gameObject);
			}
		}
		else
		{if(control)
			{
				taffic.notcondition(true);
				// Moves 3 units a second along local z: the 0.1 a frame it had at Android's default
				// 30 frames a second, now at any frame rate.
				transform.Translate (0f,0f,3f * Time.deltaTime);
			}
		}
	}
	void OnTriggerEnter(Collider c){
		Debug.Log("Enter" + c.gameObject.name);
		Destroy(transform.gameObject);
	}
}
