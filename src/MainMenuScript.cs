/*
 * Shows a promotional game image until the player clicks it. When the "gameimage" preference is 0,
 * Start tweens the image to y 0 over 2 s and hides the menu buttons. Clicking the image on the HUD
 * camera loads an interstitial, opens the store page, slides the image down to y −15, and stores
 * gameimage = 1 so it is not shown again. Clicking the cross does the same slide without storing
 * the flag, and both paths bring the buttons back after 2.5 s.
 */
using UnityEngine;
using System.Collections;
public class MainMenuScript : MonoBehaviour {
	
	public Camera HudCamera;
	public GameObject gameimmage ,cross , buttons;

	private RaycastHit hit;

	private Ray myRay;
	void Awake () 
	{
	}
	// Use this for initialization
	void Start () {
		// A missing key reads as 0, so the image shows on first launch and keeps showing on later
		// launches until the image itself is clicked.
		if( PlayerPrefs.GetInt("gameimage") == 0)
		{
			iTween.MoveTo(gameimmage, iTween.Hash("y", 0f ,
			                                      "easeType", iTween.EaseType.easeInBack,
			                                      "loopType",iTween.LoopType.none,
			                                      "time", 2f));
			buttons.SetActive(false);
		}
	}
	// Update is called once per frame
	void Update () 
	{
		myRay = HudCamera.ScreenPointToRay(Input.mousePosition);
		// Acts when the mouse button is released while the HUD camera ray hits a collider.
		if (Physics.Raycast (myRay, out hit) && Input.GetMouseButtonUp (0)) {
			buttonFunctions (hit);
		}
	}
	void buttonFunctions(RaycastHit mhit){
		
		if(mhit.collider.gameObject == gameimmage.gameObject) {
			AdmobAd.Instance().LoadInterstitialAd(false); 
			Application.OpenURL("market://details?id=com.example.busdrivingsimulator2");
			iTween.MoveTo(gameimmage, iTween.Hash("y",  -15f ,
			                                      "easeType", iTween.EaseType.easeInBack,
			                                      "loopType",iTween.LoopType.none,
			                                      "time", 2f));
			StartCoroutine("waitfor");
			PlayerPrefs.SetInt("gameimage",1);
		}
		
		if(mhit.collider.gameObject == cross.gameObject) {
			AdmobAd.Instance().LoadInterstitialAd(false);
			iTween.MoveTo(gameimmage, iTween.Hash("y",  -15f ,
			                                      "easeType", iTween.EaseType.easeInBack,
			                                      "loopType",iTween.LoopType.none,
			                                      "time", 2f));
			StartCoroutine("waitfor");
		}
	}
	IEnumerator waitfor()
	{
		// 2.5 s is longer than the 2 s slide, so the buttons return only after the image has moved
		// away.
		yield return new WaitForSeconds( 2.5f );
		buttons.SetActive(true);
	}
}
