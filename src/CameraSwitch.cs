/*
 * Each touch that begins on the object named "camerswitch", as hit by a ray from hcamera, toggles
 * between the inside and outside cameras, leaving one active.
 */
using UnityEngine;

public class CameraSwitch : MonoBehaviour {
	public Camera outsidecamera;
	GameObject  insidecamera;
	public Camera hcamera;
	RaycastHit hit;
	bool cameraflag;
	// Use this for initialization
	void Start () {
	 insidecamera = GameObject.FindGameObjectWithTag("InsideCam");
	}
	
	// Update is called once per frame
	void Update () {
for (int i = 0 ; i < Input.touchCount ; i++) {
	 Ray ray = hcamera.ScreenPointToRay(Input.GetTouch(i).position);	 
	if (Physics.Raycast (ray,out hit)) {
			if(Input.GetTouch(i).phase == TouchPhase.Began  && hit.collider.gameObject.name == "camerswitch"){
	
	// cameraflag starts false, so the first tap activates the outside camera.
	if(cameraflag ==true){
		insidecamera.SetActive(true);
		outsidecamera.gameObject.SetActive(false);
		cameraflag=false;
	}else{
	insidecamera.SetActive(false);
		outsidecamera.gameObject.SetActive(true);
		cameraflag=true;
	}
		}
	}//physics
}
	}
}
