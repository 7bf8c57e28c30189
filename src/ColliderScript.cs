using UnityEngine;

/// <summary>
/// The collision handler is empty.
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
