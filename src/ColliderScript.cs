using UnityEngine;

/// <summary>
/// The class name differs from the file name. The collision handler is empty.
/// </summary>
public class ColliderScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision collision)
    {
    }
}
