// Stand-in for the standard SmoothFollow camera script (not its code): keeps the camera distance
// behind and height above its target, looking at it.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;

	void LateUpdate()
	{
		if (!target)
			return;
		transform.position = target.position - target.TransformDirection(Vector3.forward) * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}
