/*
 * Cycles a follow camera through six views each time a touch begins on CameraButton, as hit by a
 * ray from Hcamera. nextView holds the step to apply next. Each step sets SmoothFollow distance and
 * height, turns the pivot object or shows the inside camera, and the last step resets these and
 * returns to the first.
 */
using UnityEngine;

public class Camerswitch : MonoBehaviour {
	public Camera InsideCamera;
	enum CameraViews{
		Away,
		Upside,
		left,
		right,
		inside,
		standard
	};
	bool CameraFlag;
	public Camera Hcamera;
	public GameObject CameraButton;
	RaycastHit hit;
	Ray ray;
	GameObject Moveobject;
	SmoothFollow smoothfollow;
	CameraViews nextView;
	// Use this for initialization
	void Start () {
		Input.multiTouchEnabled = true;
		nextView = CameraViews.Away;
		smoothfollow = (SmoothFollow)GameObject.Find("Main Camera").GetComponent("SmoothFollow"); 
		Moveobject = GameObject.FindGameObjectWithTag("pivot");
	}
	
	// Update is called once per frame
	void Update () {
		// The pivot is looked up again every frame, so a replaced pivot object is still the one
		// turned.
		Moveobject = GameObject.FindGameObjectWithTag("pivot");
		for (int i = 0 ; i < Input.touchCount ; i++) {
	ray = Hcamera.ScreenPointToRay(Input.GetTouch(i).position);	 
	if (Physics.Raycast (ray,out hit)) {
			if(Input.GetTouch(i).phase == TouchPhase.Began  && hit.collider.gameObject == CameraButton.gameObject) {
					switch (nextView) {
					case CameraViews.Away:
						// This step only shortens the distance; height keeps its earlier value.
						smoothfollow.distance =5.1f;
						
						nextView = CameraViews.Upside;
						break;
					case CameraViews.Upside:
						smoothfollow.distance = 7.3f;
						smoothfollow.height = 5.1f;
						nextView = CameraViews.left;
						break;
					case CameraViews.left :
						smoothfollow.distance = 5.1f;
						smoothfollow.height = 2.5f;
						Moveobject.transform.localRotation = Quaternion.Euler(0, 22 , 0);
						nextView = CameraViews.right;
						break;
					case CameraViews.right :
						smoothfollow.distance = 5.1f;
						smoothfollow.height = 2.5f;
						Moveobject.transform.localRotation = Quaternion.Euler(0, 310 , 0);
						nextView = CameraViews.inside;
						break;
					case CameraViews.inside :
						// Only enables the inside camera; the follow settings stay as they were.
						InsideCamera.gameObject.SetActive(true);
						nextView = CameraViews.standard;
						break;
					case CameraViews.standard :
						smoothfollow.distance = 3f;
						smoothfollow.height = 1f;
						Moveobject.transform.localRotation = Quaternion.Euler(0, 0 , 0);
						InsideCamera.gameObject.SetActive(false);
						nextView = CameraViews.Away;
						break;
					}
				}
			}
		}
	}
}
