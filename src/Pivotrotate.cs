/*
 * Sets this object's local yaw to a fixed angle: 180 from SetcameraFlag, 0 from SetCameraFlagfront
 * and −165 from SetCameraSlightRight; Update only resets CameraMovefront to false.
 */
using UnityEngine;

public class Pivotrotate : MonoBehaviour {
	
	
	bool CameraMove = false;
	bool CameraMovefront =false;
	// Use this for initialization
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(CameraMove)
		{
		}
		
		if(CameraMovefront){
			CameraMovefront = false;
		}
		
	}
	
	
	
	public void SetcameraFlag(){
		transform.localRotation = Quaternion.Euler(0,180,0);
	}
	
	
	public void SetCameraFlagfront(){
		transform.localRotation = Quaternion.Euler(0,0,0);
	}
	
	
	public void SetCameraSlightRight(){
		transform.localRotation = Quaternion.Euler(0,-165,0);
	}
}
