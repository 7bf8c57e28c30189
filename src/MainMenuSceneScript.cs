/*
 * Runs the main menu. Start does several things in order: on Android it logs the screen, shows a
 * bottom banner and caches an interstitial ad. It then sets the steering button sprite from the
 * "steering" preference, adds a looping music source, creates the rate-us dialog and hooks the
 * Play and More buttons. Update opens the exit confirmation on Escape. On a mouse press it
 * raycasts from the main camera and reacts to whichever of yes, no, settings, steering or the
 * music button was hit. Toggles close the driving-style panel 0.4 s later through waitfor, and
 * OnGUI draws only the rate-us dialog while it is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ChartboostSDK;

public class MainMenuSceneScript :MonoBehaviour 
{
	/// <summary>
	/// Panel opened by Escape and closed again by the yes or no object.
	/// </summary>
	public GameObject ExitConfirmation;

	public GameObject yes;

	public GameObject no;

	/// <summary>
	/// Public and static, so other scripts can read it; set true while the exit confirmation or
	/// driving-style panel or the rate-us dialog is open, and cleared by no, by either toggle and by
	/// the rate-us Rate and Later buttons.
	/// </summary>
	public static bool disableButtons = false;

	private RateUsDialog rateusDialog;

	#region Textures

	public Texture2D background_mainMenu;

	public Texture2D mainMenu_logo;
	
	public GUISkin skin_mainmenu_music;
	
	public GUISkin skin_mainmenu_sound;
	
	public GUISkin skin_mainmenu_play;
	
	public GUISkin skin_mainmenu_coinshop;
	
	public GUISkin skin_mainmenu_help;
	
	public GUISkin skin_mainmenu_more;
	
	public GUISkin skin_mainmenu_topapps;
	
	public GUISkin skin_mainmenu_feedback;

	#endregion

	private bool trig = false;

	private float time = 0 ;

	#region Sounds
	public AudioClip sound_touch;
	public AudioSource mainmenuSource;
	public Texture2D light1;

	public AudioClip Menubackground;
	public AudioClip soundvocal;
	
	#endregion
	
	private GameObject PlayButton, FeedbackButton, MoreButton, TopappsButton,leaderboard;
	
	public GameObject drivingstyle, tilt, steering ,settings, MusicButton;
	
	public Sprite OffImage, OnImage;
	
	/// <summary>
	/// True means the music is muted (volume 0) and the music button shows OnImage; it starts false
	/// and is not stored in preferences, so music is on every time the menu loads.
	/// </summary>
	bool isMusicMuted;
	/// <summary>
	/// Set true when the steering button switches to tilt mode and false when it switches back.
	/// </summary>
	private bool isTiltMode = false;
	public Sprite tiltMode, Steeringmode;
	
	public GameObject loading;
	
	private RaycastHit hit;
	
	private void OnApplicationQuit ()
	{
	}
	
	
	/// <summary>
	/// Unlocks all.
	/// </summary>
	void UnlockAll ()
	{
		// Unlock level
		PlayerPrefs.SetInt ("levels", 20);
		
		// Marks car1 through car4 as unlocked by storing 1 under each key.
		for (int i = 1; i <= 4; i++)
			PlayerPrefs.SetInt ("car" + i, 1);
		PlayerPrefs.SetInt ("unlock_all", 1);
		PlayerPrefs.Save ();
	} 
	void Start ()
	{
		// Keeps the device screen from dimming while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Analytics and ad calls run only on Android; other platforms skip them.
		if (Application.platform == RuntimePlatform.Android)
		{
			GoogleAnalytics.instance.LogScreen("Main Menu");

			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner , AdmobAd.AdLayout.AdLayoutBottomCenter);
			AdmobAd.Instance().ShowBannerAd();
			Chartboost.cacheInterstitial(CBLocation.Default);
		}
		isTiltMode = false;
		#region -----check option button status-----

		// A missing "steering" key reads as 0, so a first launch shows the steering-wheel sprite;
		// 1 means tilt mode.
		if(PlayerPrefs.GetInt("steering") == 0)
		{
			PlayerPrefs.SetInt("steering",0);
			steering.GetComponent<SpriteRenderer>().sprite = Steeringmode;
		}
		
		if(PlayerPrefs.GetInt("steering") ==1)
		{
			PlayerPrefs.SetInt("steering",1);
			steering.GetComponent<SpriteRenderer>().sprite = tiltMode;
		}

		#endregion
		
		// The music source is added at run time, so the menu music does not depend on an
		// AudioSource set up in the scene.
		mainmenuSource = transform.gameObject.AddComponent<AudioSource>();
		mainmenuSource.clip = Menubackground;
		mainmenuSource.loop = true;
		mainmenuSource.playOnAwake = true;
		mainmenuSource.rolloffMode = AudioRolloffMode.Linear;
		// The audio property resolves to an AudioSource on this object, and the music toggle in
		// Update changes the volume of GetComponent<AudioSource>() on the same object.
		audio.Play();
		disableButtons = false;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		// A fresh dialog is made on every Start, and its Later event is routed to
		// RateUs_Button_Later_OnClick.
		rateusDialog = new RateUsDialog();
		
		rateusDialog.RateUs_Button_Later_OnClick += RateUs_Button_Later_OnClick;
		// "rateus" counts returns to the menu; -1 means the game was rated.
		if (PlayerPrefs.GetInt ("rateus") >= 3) {
			rateusDialog.Show ();
			disableButtons = true;
		}
		
		// Limit ads
		PlayerPrefs.SetInt ("ads", 1);
		// Writes the "ads" flag set just above to storage now rather than at quit.
		PlayerPrefs.Save ();
		
		// Add action when button is clicked
		GameObject.Find ("PlayButton").GetComponent<Button>().TouchDown_Click_Event += Play_ButtonClick;
		
		GameObject.Find ("MoreButton").GetComponent<Button>().TouchDown_Click_Event += More_ButtonClick;
		
		// Get button
		PlayButton = GameObject.Find ("PlayButton");
		MoreButton = GameObject.Find ("MoreButton");
	}
	
	public void f1()
	{
	}

	/// <summary>
	/// Handler when click the play button.
	/// </summary>
	void Play_ButtonClick ()
	{
		// Cancels any pending waitfor before the loading overlay appears and AddControllerScript
		// loads the car selection scene.
		StopAllCoroutines();
		Play_ButtonClickSound ();
		loading.SetActive(true);
		AddControllerScript.LoadLevelAds("Car Selection Scene");

	}
	
	/// <summary>
	/// Handler when click the Feedback button.
	/// </summary>
	void Feedback_ButtonClick ()
	{
		Play_ButtonClickSound ();
		
		
		
		
		// Asks an Android Java class for its static instance and calls its sendEmail with the game
		// title, package id and version strings.
		AndroidJavaObject mo;
		
		var jo = new AndroidJavaClass ("com.oas.emailcompose.EmailActivity");
		
		mo = jo.CallStatic<AndroidJavaObject> ("instance");
		
		mo.Call ("sendEmail", new object[] { "Bus Driver 3D simulator", "com.example.busdriver3dsimulator", "1.8" });
	}
	
	/// <summary>
	/// Handler when click the More button.
	/// </summary>
	void More_ButtonClick ()
	{
		Play_ButtonClickSound ();
		
		
		// Opens the more-apps address held in AdsIDScript.
		Application.OpenURL (AdsIDScript._AndroidMoreApps);
	}
	void Store_ButtonClick ()
	{
		Play_ButtonClickSound ();
		
		// Loads the scene at build index 3.
		Application.LoadLevel(3);
	}
	
	void Update ()
	{
		// Escape is also the Android back key, so pressing back opens the exit confirmation and
		// sets disableButtons.
		if (Input.GetKeyDown (KeyCode.Escape))
		{  
			Debug.Log (5);
			ExitConfirmation.SetActive (true);
			disableButtons = true;
		}
		
		// Input is handled only on the frame the mouse button goes down over a collider, and each
		// branch below compares the single hit object with one menu object.
		Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit)&&Input.GetMouseButtonDown(0)) {
			
			if (Physics.Raycast(ray, out hit))
			{
				
				// Yes plays the touch sound, hides the panel and quits the application.
				if(Input.GetMouseButtonDown(0)   && hit.collider.gameObject==yes )
					
				{
					
					audio.PlayOneShot(sound_touch);	
					
					ExitConfirmation.SetActive (false);
					Application.Quit ();
				}
				
				
				
				if(Input.GetMouseButtonDown(0)   && hit.collider.gameObject==no)
					
				{
					
					disableButtons = false;
					audio.PlayOneShot(sound_touch);
					
					ExitConfirmation.SetActive (false);
				}
			}
			// Settings opens the driving-style panel and blocks other buttons until a toggle
			// clears the flag.
			if (hit.collider.gameObject == settings)
			{
				
				audio.PlayOneShot(sound_touch);	    
				
				drivingstyle.SetActive(true);
				
				disableButtons = true;
				
			}
			// Flips the preference between 0 and 1 and swaps the sprite to match. For example, 0
			// becomes 1 with the tiltMode sprite, and the panel then hides 0.4 s later.
			if (hit.collider.gameObject == steering)
			{
				if( PlayerPrefs.GetInt("steering") == 0)
				{
					PlayerPrefs.SetInt("steering",1);
					steering.GetComponent<SpriteRenderer>().sprite = tiltMode;
					
					isTiltMode = true;
					disableButtons = false;
					
					StartCoroutine("waitfor");
					Debug.Log("steering");
				}
				else
				{
					
					PlayerPrefs.SetInt("steering",0);
					steering.GetComponent<SpriteRenderer>().sprite = Steeringmode;
					
					disableButtons = false;
					
					StartCoroutine("waitfor");
					isTiltMode = false;
					Debug.Log("tit");
				}
			}
			// The first press (isMusicMuted false) sets the music volume to 0 and shows OnImage; the
			// next press restores volume 1 and shows OffImage.
			if (hit.collider.gameObject == MusicButton)
			{
				if (!isMusicMuted)
				{
					MusicButton.GetComponent<SpriteRenderer>().sprite = OnImage;
					transform.GetComponent<AudioSource>().volume = 0;
					
					disableButtons = false;
					
					isMusicMuted = true;
					StartCoroutine("waitfor");
				}
				else
				{
					MusicButton.GetComponent<SpriteRenderer>().sprite = OffImage;
					transform.GetComponent<AudioSource>().volume = 1;
					
					disableButtons = false;
					
					isMusicMuted = false;
					StartCoroutine("waitfor");
				}
			}

		}

	}
	
	void OnGUI () 
	{
	
		// Check rate us dialog displaying
		if(rateusDialog!=null && rateusDialog.isShown == true)
		{
			// While the dialog is shown, GUI input is switched off and then switched on again only
			// around the dialog's own drawing, so only its controls respond.
			GUI.enabled  = false;
		}
		
		
		// Display rate us dialog
		if(rateusDialog!=null && rateusDialog.isShown == true)
		{	
			GUI.enabled  = true;
			rateusDialog.OnGUI();
		}
		
	}
	
	/// <summary>
	/// Leaves the driving-style panel showing the new sprite for 0.4 s before hiding it.
	/// </summary>
	IEnumerator waitfor()
	{
		yield return new WaitForSeconds( 0.4f );
		drivingstyle.SetActive(false);
	}
	
	void Play_ButtonClickSound ()
	{	
		
		// Play sound
		audio.PlayOneShot (sound_touch);
		
	}
	
	/// <summary>
	/// RateUs dialog ,when click Later button.
	/// </summary>
	void RateUs_Button_Later_OnClick()
	{
		{
			// Hide  rateus dialog
			rateusDialog.Hide();
			
			// Play sound
			Play_ButtonClickSound ();
			
			// Enable buttons
			disableButtons = false;
		}
	}

}
