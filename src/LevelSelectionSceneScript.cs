/*
 * Level-selection scene: on a click or a first-touch begin, it raycasts from the main camera and
 * compares the hit object with its button objects. Back loads scene 2, and FivePassenger always
 * opens scene 4 with MaxEarning 0. tenpassenger and MaxEarnig need the stored "levels" count above
 * 0 and 1 to open scenes 5 and 6 with MaxEarning 2 and 1. Otherwise they show the
 * LevelLockedDialog or the LevelLockedMessage object, which OkButton hides. GamePlayScript reads
 * MaxEarning to choose its timer limit. Input is ignored while the dialog is shown.
 */
using UnityEngine;

public class LevelSelectionSceneScript : MonoBehaviour 
{	
	private LevelLockedDialog dialog;
	public AudioClip sound_touch;
	public GameObject FivePassenger ;
	public GameObject tenpassenger ;
	public GameObject backButton ;
	public GameObject loading;
	public GameObject MaxEarnig;
	public GameObject LevelLockedMessage;
	public GameObject OkButton;
	private RaycastHit hit;
	int unlocklevel;
	int threshold;
	void Start()
	{
		AddControllerScript.LevelSelectionAds();
		threshold=0;
		// A missing key reads as 0, so without a stored count unlocklevel stays 0 and both gated
		// choices are locked.
		if(PlayerPrefs.GetInt ("levels")==0)
	    {
		 	PlayerPrefs.SetInt ("levels",0);
		}
		unlocklevel=PlayerPrefs.GetInt ("levels");
		if (Application.platform == RuntimePlatform.Android) 
		{
		}
		
		
		dialog = new LevelLockedDialog();
		dialog.sound_click += 
			sound_click;
		Screen.orientation = ScreenOrientation.LandscapeLeft;	
	}
	void  Update()
	{
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if(!dialog.isShown){
			if (Input.GetMouseButtonDown (0) || isTouchDown ()) 
			{
				if (Physics.Raycast (ray, out hit)) 
				{
					if (hit.collider.gameObject == backButton) 
					{
						Play_ButtonClickSound ();
						Application.LoadLevel (2);
					}
					if(Physics.Raycast (ray, out hit) && hit.collider.gameObject == FivePassenger ) 
					{
						Play_ButtonClickSound ();
						PlayerPrefs.SetInt("Mode",0);//Normal Mode
						PlayerPrefs.SetInt("MaxEarning",0);//Normal Mode
						loading.SetActive (true);						
					
						Application.LoadLevel (4);
					}
					
					if(Physics.Raycast (ray, out hit) && hit.collider.gameObject == tenpassenger ) 
					{		
			// The mode opens only when unlocklevel is greater than its threshold.
			threshold=0;
			if(threshold<unlocklevel){
						Play_ButtonClickSound ();
						PlayerPrefs.SetInt("Mode",0);//Normal Mode
						PlayerPrefs.SetInt("MaxEarning",2);
						loading.SetActive (true);
						Application.LoadLevel (5);
			}
			else{
			dialog.Show();
			}
					}
					
					
					// Mode is left unchanged here; GamePlayScript sets it to 1 once it reads
					// MaxEarning 1.
					if(hit.collider.gameObject == MaxEarnig )
					{ 
			threshold=1;
			if(threshold<unlocklevel){	
				Play_ButtonClickSound ();
						PlayerPrefs.SetInt("MaxEarning",1);
						loading.SetActive (true);						
						Application.LoadLevel (6);
			}
			 else{
			Play_ButtonClickSound ();
			LevelLockedMessage.SetActive(true);	
			}
					}
					if(hit.collider.gameObject == OkButton )
					{
						Play_ButtonClickSound ();
						LevelLockedMessage.SetActive(false);
					}
				}
			}
		}
	}
	
	public void sound_click()
		{
			audio.PlayOneShot(sound_touch);		
		}
	
	void OnGUI()
	{
		if(dialog.isShown)
		{
			GUI.enabled = false;
		}
		if(dialog.isShown)
		{
			GUI.enabled = true;
			dialog.OnGUI();		
		}
	}
	
	float getX(float valX)
	{
		// Scales from an 800-wide layout: 400 on a 1280-wide screen gives 640.
		float temp = (valX)/800.0f *100;
		return (temp/100)*Screen.width;
	}
	
	float getY(float valY)
	{
		float temp = (valY)/480.0f *100;
		return (temp/100)*Screen.height;
	}																		
	
	private bool isTouchDown()
	{
		// Only the first touch is checked.
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				return true;
			}
		}
		return false;
	}
	
	private bool isTouchMoved()
	{
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				return true;
			}
		}
		return false;
	}
	
	private bool isTouchEnded()
	{
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				return true;
			}
		}
		return false;
	}
	void Play_ButtonClickSound()
	{
		audio.PlayOneShot(sound_touch);
	}
}
