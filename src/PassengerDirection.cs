/*
 * Walks a passenger toward door1 or door2, chosen by tg. Start looks up the door object by name.
 * Each Update first drops the passenger onto the surface below it, 0.2 units up, using a downward
 * ray. It then moves toward the door at 0.5 units per second while farther than 0.15 away, turning
 * to face the door.
 */
using UnityEngine;

public class PassengerDirection : MonoBehaviour {
	public Transform Target;
	
	public static StartDetectonFlag SDF;
	
	
	public  enum Targets{door1,door2};
	
	public Targets tg;
	
	private RaycastHit hit;
	// Use this for initialization
	
	void Start () {

		switch(tg) { 
		case Targets.door1 :
			Target  = GameObject.Find("door1").transform;
			break;
		case Targets.door2:
		    Target = GameObject.Find("door2").transform;	
			break;
		}
	}
	
	// Update is called once per frame
	void Update() {
		
		// Keeps the passenger's own height so LookAt turns it only around the vertical axis.
		Vector3 tempTarg = new Vector3(Target.position.x,transform.position.y,Target.position.z);
		
		if(Physics.Raycast(transform.position,-Vector3.up,out hit ,Mathf.Infinity)){
			
			transform.position = hit.point +  Vector3.up*0.2f;
			
			
		}
		
		// Distance is measured in 3D, height included, and movement stops once the passenger is
		// within 0.15 of the door.
		if(Vector3.Distance(transform.position,Target.position)>0.15f){		
			transform.position  = Vector3.MoveTowards(transform.position,Target.position, 0.5f*Time.deltaTime);
			transform.LookAt(tempTarg);
		}
		
	}
	
	public delegate bool StartDetectonFlag();
	
}
