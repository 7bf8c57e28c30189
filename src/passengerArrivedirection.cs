using UnityEngine;

/// <summary>
/// Walks a dropped-off passenger toward Target at 0.5 units per second, facing it, until within
/// 0.15, as PassengerDirection does toward the doors.
/// </summary>
public class passengerArrivedirection : MonoBehaviour {
	public Transform Target;

	void Update() {
		Vector3 tempTarg = new Vector3(Target.position.x,transform.position.y,Target.position.z);
		if(Vector3.Distance(transform.position,Target.position)>0.15f){
			transform.position = Vector3.MoveTowards(transform.position,Target.position, 0.5f*Time.deltaTime);
			transform.LookAt(tempTarg);
		}
	}
}
