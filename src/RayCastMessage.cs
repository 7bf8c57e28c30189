/*
 * Each frame casts a 20-unit ray along this object's forward direction, storing the result in hit
 * and drawing a magenta debug line to the hit point when something is hit.
 */
using UnityEngine;

public class RayCastMessage : MonoBehaviour {
	public RaycastHit hit;

	private Vector3 RayPostion;

	public enum Raycastpostion{ left,right,forward};

	public Raycastpostion c;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(Physics.Raycast(transform.position ,transform.TransformDirection(Vector3.forward),out hit ,20f)){
			Debug.DrawLine(transform.position,hit.point,Color.magenta);
		}
	}
}
