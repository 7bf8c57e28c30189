using UnityEngine;

public class CarSelectionSceneScript : MonoBehaviour {

	public GUISkin skin_button_buycash;
	public GUISkin skin_button_buycoins;
	public GUISkin skin_button_next;
	public GUISkin skin_button_prev;
	public GUISkin skin_button_back;
	public GUISkin skin_button_play;
	public GUISkin skin_tapToUnlock;

	public Texture2D box_coins;
	public Texture2D box_cash;
	public Texture2D box_specs;

	public Texture2D bar_steering;
	public Texture2D bar_engine;
	public Texture2D bar_steering_back;
	public Texture2D bar_engine_back;
	public Texture2D texture_lockedStrip;
	public Texture2D texture_lock;
	public Texture2D texture_carselect;
	public Texture2D texture_background;

	
	
	public GameObject[] cars;
	
	// Values are fixed
	public static int[] cashValues;
	public static int[] coinValues;
	
	// Values to calculate the Bars
	public static int[] carScoreValues;
	public static int[] carSteerValues;
	public static int[] carEngineValues;
	public static int[] steerValues;
	public static int[] engineValues;
	
	public static int[] isFourWheelDrive;

	private int currentIndex;
	private int previousIndex;

	private float oldSteerValue;
	private float oldEngineValue;

	private int totalCoins;
	private int totalCash;

	private int dialogIndex;

	private bool isCurrentCarLocked;
  	private bool enableGUI;

	private NoCoinsDialog		 	    noCoinsDialog;
	private NotEnoughCashDialog 		notEnoughCashDialog;
	private NotEnoughCoinsDialog 	    notEnoughCoinsDialog;
	private UnlockCarDialog 		    unlockCarDialog;
	private Timer						time;

	public GameObject texture_loading;
	public GameObject texture_loading2;

	// Sounds
	public AudioClip sound_touch;
	public AudioClip sound_carselect;
	
    private bool hasNewLevelLoaded;
			
	public static string checkCarUnlock (int cash, int coins) {
		string ret = string.Empty;

		PlayerPrefs.SetString ("checkCarUnlock_Name", string.Empty);
		PlayerPrefs.SetInt ("checkCarUnlock_Cash", 0);
		PlayerPrefs.SetString ("checkCarUnlock_Coins", string.Empty);

		for (int i = (cashValues.Length - 1); i > 0; i--) {
			if (cash >= cashValues[i] && coins >= coinValues[i] && PlayerPrefs.GetInt("car" + (i + 1)) < 1) {
				ret = "taxi" + (i + 1);
				PlayerPrefs.SetString ("checkCarUnlock_Name", ret);
				PlayerPrefs.SetInt ("checkCarUnlock_Cash", cashValues[i]);
				PlayerPrefs.SetInt ("checkCarUnlock_Coins", coinValues[i]);

				PlayerPrefs.SetInt("checkCarUnlock_car", i + 1);
	            PlayerPrefs.SetString("checkCarUnlock_selected_car", ret);
	            PlayerPrefs.SetInt("checkCarUnlock_steer", steerValues[i]);
	            PlayerPrefs.SetInt("checkCarUnlock_engine", engineValues[i]);
	            PlayerPrefs.SetInt("checkCarUnlock_carscore", carScoreValues[i]);
	            PlayerPrefs.SetInt("checkCarUnlock_fourwheeldrive", isFourWheelDrive[i]);

				PlayerPrefs.Save ();
				break;
			}
		}

		PlayerPrefs.Save ();

		return ret;
	}

	private void Awake () {
		AdmobAd.Instance().DestroyBannerAd();
	    AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.Bottom);
	    AdmobAd.Instance().ShowBannerAd();
	}

	// Use this for initialization
	void Start () {

		#if UNITY_ANDROID
		    AddControllerScript.VehicleSelectionAds();
		#endif

	
	    InitializeDialogs();
	    
		Screen.orientation = ScreenOrientation.LandscapeLeft;


		oldSteerValue = oldEngineValue = 0.0f;

        PlayerPrefs.SetInt("car1", 1);
        PlayerPrefs.Save();

		isCurrentCarLocked = false;

		time = GameObject.Find ("Timer").GetComponent ("Timer") as Timer;
		time.Start ();

		for (int i = 0; i < cars.Length; i++) {
			cars[i].SetActive (false);
		}

		cars[0].SetActive (true);
		
		currentIndex = previousIndex = 0;

		int length = 4;
		
		cashValues = new int[length];
		coinValues = new int[length];
		carScoreValues = new int[length];
		steerValues = new int[length];
		engineValues = new int[length];
		carSteerValues = new int[length];
		carEngineValues = new int[length];

		totalCash = PlayerPrefs.GetInt ("rupees");

		cashValues[0] = 0;
		cashValues[1] = 50;
		cashValues[2] = 150;
		cashValues[3] = 300;
	
		steerValues[0] = 20;
		steerValues[1] = 20;
		steerValues[2] = 20;
        steerValues[3] = 20;
		
		engineValues[0] = 45;
		engineValues[1] = 65;
		engineValues[2] = 65;
        engineValues[3] = 65;

		carSteerValues[0] = 20;
		carSteerValues[1] = 75;
		carSteerValues[2] = 100;
		carSteerValues[3] = 130;
		
		carEngineValues = new int[] {20, 60, 90, 120};

		isFourWheelDrive = new int[] {0, 0, 0, 0};

		skin_button_play.label.fontSize = (int) Utils.getY(22);
		skin_button_play.label.fontStyle = FontStyle.Normal;

		enableGUI = true;
	}

    private void InitializeDialogs()
    {
      //init NoCoinsDialog
      noCoinsDialog = new NoCoinsDialog();
      noCoinsDialog.NoCoins_Button_Later_OnClick += new NoCoinsDialog.OnClickEvent(NoCoins_Button_Later_OnClick);
      noCoinsDialog.NoCoins_Button_Morecoins_OnClick += new NoCoinsDialog.OnClickEvent(NoCoins_Button_Morecoins_OnClick);

      notEnoughCashDialog = new NotEnoughCashDialog();
      notEnoughCashDialog.NoCash_Button_Ok_OnClick += new NotEnoughCashDialog.OnClickEvent(NoCoins_Button_Later_OnClick);

      notEnoughCoinsDialog = new NotEnoughCoinsDialog();

      //init UnlockCarDialog
      unlockCarDialog = new UnlockCarDialog();
      unlockCarDialog.UnlockCar_Yes_OnClick += new UnlockCarDialog.OnClickEvent(UnlockCar_Yes_OnClick);
      unlockCarDialog.UnlockCar_No_OnClick += new UnlockCarDialog.OnClickEvent(UnlockCar_No_OnClick);
    }

    private void finish() {
        Application.LoadLevel(0);
	}

	private void NoCoins_Button_Morecoins_OnClick()
	{
	  // play sound
	  Play_ButtonClickSound();

	  enableGUI = true;
	  Application.LoadLevel(3);
	}

	private void NoCoins_Button_Later_OnClick()
	{
	  // play sound
	  Play_ButtonClickSound();

	  noCoinsDialog.Hide();
	  notEnoughCashDialog.Hide();
	  enableGUI = true;
	}

	private void UnlockCar_Yes_OnClick()
	{
		// play sound
		Play_ButtonClickSound();

		if (totalCash >= cashValues[currentIndex]) {
		
			PlayerPrefs.SetInt ("UnlockedCars", 1);
			PlayerPrefs.SetInt("car" + (currentIndex+1), 1);

			isCurrentCarLocked = false;
			unlockCarDialog.Hide();
			enableGUI = true;

			totalCash = totalCash - cashValues[currentIndex];
			PlayerPrefs.SetInt ("rupees", totalCash<0?0:totalCash);

			PlayerPrefs.Save ();
		} else
		{
		  unlockCarDialog.Hide();
		  if(totalCash < cashValues[currentIndex])
		  {
		    notEnoughCashDialog.Show();
		  }
		}
	}

	private void UnlockCar_No_OnClick()
	{
	  // play sound
	  Play_ButtonClickSound();

	  unlockCarDialog.Hide();
	  enableGUI = true;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnGUI()
	{
	  GUI.enabled = enableGUI; 

		GUI.DrawTexture (new Rect (Utils.getX(30), Utils.getY(190), Mathf.Lerp(oldSteerValue, (carSteerValues[currentIndex] * Utils.getX(bar_steering.width))/100.0f, time.GetElapsedSeconds()), Utils.getY(bar_steering.height)), bar_steering);
		GUI.DrawTexture (new Rect (Utils.getX(30), Utils.getY(245), Mathf.Lerp(oldEngineValue, (carEngineValues[currentIndex] * Utils.getX(bar_steering.width))/100.0f, time.GetElapsedSeconds()), Utils.getY(bar_steering.height)), bar_steering);

		if (isCurrentCarLocked) {
			GUI.DrawTexture(new Rect(Utils.getX(470), Utils.getY(270), Utils.getX(texture_lock.width), Utils.getY(texture_lock.height)), texture_lock);
		}

		if (currentIndex != cars.Length - 1) {
			GUI.skin = skin_button_next;

			if (GUI.Button (new Rect (Utils.getX (710), Utils.getY (280), Utils.getX (skin_button_next.button.normal.background.width), Utils.getY (skin_button_next.button.normal.background.height)), string.Empty)) {

				Play_ButtonClickSound ();
				time.reset ();

				oldSteerValue = carSteerValues [currentIndex] * Utils.getX (bar_steering.width) / 100.0f;
				oldEngineValue = carEngineValues [currentIndex] * Utils.getX (bar_steering.width) / 100.0f;

				previousIndex = currentIndex;

				currentIndex++;

				cars [currentIndex].SetActive (true);
				cars [previousIndex].SetActive (false);

				isCurrentCarLocked = false;

				if (PlayerPrefs.GetInt ("car" + (currentIndex + 1), 0) == 0) {
					isCurrentCarLocked = true;	
				}
			}
		}

		if (currentIndex != 0) {
			GUI.skin = skin_button_prev;

			if (GUI.Button (new Rect (Utils.getX (260), Utils.getY (280), Utils.getX (skin_button_prev.button.normal.background.width), Utils.getY (skin_button_prev.button.normal.background.height)), string.Empty)) {

				Play_ButtonClickSound ();
				time.reset ();

				oldSteerValue = carSteerValues [currentIndex] * Utils.getX (bar_steering.width) / 100.0f;
				oldEngineValue = carEngineValues [currentIndex] * Utils.getX (bar_steering.width) / 100.0f;

				previousIndex = currentIndex;

				currentIndex--;

				cars [currentIndex].SetActive (true);
				cars [previousIndex].SetActive (false);

				isCurrentCarLocked = false;

				if (PlayerPrefs.GetInt ("car" + (currentIndex + 1), 0) == 0) {
					isCurrentCarLocked = true;	
				}
			}
		}

        GUI.skin = skin_button_back;

       	if (GUI.Button (new Rect (Utils.getX (50), Screen.height - Utils.getY (50), Utils.getX (skin_button_back.button.normal.background.width), Utils.getY (skin_button_back.button.normal.background.height)), string.Empty)) {

          	Play_ButtonClickSound ();
          	Application.LoadLevel(1);
      }

        GUI.skin = skin_button_play;

        if (GUI.Button(new Rect(Screen.width - Utils.getX(160), Screen.height - Utils.getY(50), Utils.getX(skin_button_play.button.normal.background.width), Utils.getY(skin_button_play.button.normal.background.height)), string.Empty))
        {

            Play_ButtonClickSound();

            if (isCurrentCarLocked)
            {
                enableGUI = false;
                unlockCarDialog.Show();
            }
            else
            {
                PlayerPrefs.SetInt("currentcar", currentIndex);
                PlayerPrefs.SetString("selected_car", cars[currentIndex].name);
                PlayerPrefs.SetInt("steer", steerValues[currentIndex]);
                PlayerPrefs.SetInt("engine", engineValues[currentIndex]);
                PlayerPrefs.SetInt("fourwheeldrive", isFourWheelDrive[currentIndex]);
                PlayerPrefs.Save();
                Application.LoadLevel(3);
            }
        }

        GUI.skin = skin_button_play;

        GUI.Label (new Rect (Screen.width - Utils.getX (120), Utils.getY (95), Utils.getX (200), Utils.getY (150)), totalCash + string.Empty);
		GUI.Label (new Rect (Utils.getX (150), Utils.getY (294), Utils.getX (200), Utils.getY (150)), " " + cashValues[currentIndex]);

		skin_button_play.label.fontSize = (int) Utils.getX(17);

	  // Code for the dialog
	  
      if(noCoinsDialog.isShown)
      {
        noCoinsDialog.OnGUI();
      }
      else if(notEnoughCashDialog.isShown)
      {
        GUI.enabled = true;
        notEnoughCashDialog.OnGUI();
      }
      else if(notEnoughCoinsDialog.isShown)
      {
        GUI.enabled = true;
        notEnoughCoinsDialog.OnGUI();
      }
      else if(unlockCarDialog.isShown)
      {
        GUI.enabled = true;
        unlockCarDialog.OnGUI();
      }

	}
  
	private void Play_ButtonClickSound()
	{
	  audio.PlayOneShot(sound_touch);
	}
}
