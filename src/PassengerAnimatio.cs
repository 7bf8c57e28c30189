/*
 * On Start, an iTween fade moves this object's alpha toward 0.5 over 0.5 s, with ping-pong looping
 * requested.
 */
using UnityEngine;

public class PassengerAnimatio : MonoBehaviour {
	// Use this for initialization
	
	void Start(){
		iTween.FadeTo(transform.gameObject, iTween.Hash("alpha", 0.5f,"time",0.5f,"looptype",iTween.LoopType.pingPong));
	}	
	// Update is called once per frame
	void Update () {
	
	}
}
