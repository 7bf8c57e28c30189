/*
 * Component whose start and per-frame callbacks contain no code.
 */
using UnityEngine;

public class Animation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
}
