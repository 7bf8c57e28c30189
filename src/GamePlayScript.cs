/*
 * Runs one driving level. Start activates only the car named by the "selected_car" preference and
 * builds a GameTimer whose limit comes from "MaxEarning". It wires the pause-panel buttons,
 * GameGUI and three dialog objects to the handlers below, then starts the timer and tells the
 * car's CarController the game has begun. Pause, resume and the confirmation dialogs flip the
 * gamegui and font flags that OnGUI reads, show or hide the pause panel, and pass a Pause message
 * to the car through StopGameObjects. The timer reports its limit by calling SetGameOverWithCrash,
 * which saves the result to PlayerPrefs and loads the "GameOver" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayScript : MonoBehaviour
{
	public GameGUI gameGUI;
	private GameTimer gameTimer;
	private GameObject prefab_game_timer;
	public GameObject pausedalog;
	private GUISkin skin_font;
	public Camera hcamera;

	/// <summary>
	/// Static, so other scripts such as GameTimer read these flags without a reference, and they
	/// keep their values across scene loads until ResetGame clears them.
	/// </summary>
	public static  bool isGameOver;
	public static bool isGamePaused;
	public static bool isCrashed;
	
	/// <summary>
	/// Every object tagged "Cars" found in Start; all but the selected one are deactivated there.
	/// </summary>
	private GameObject[] Cars;
	private int totalcash;
	private int totalcoins;
	private int highscore;
	private int level;
	
	private bool isGameStarted;
	
	private GameOverDialog gameOverDialog;
	private ConfirmationExitDialog exitDialog;
	/// <summary>
	/// OnGUI reads both flags each frame: gamegui gates the GameGUI HUD and font gates the cash and
	/// passenger counters; pausing and the dialogs clear them, and resuming sets them again.
	/// </summary>
	public bool gamegui=true;
	public bool font=true;
	private ConfirmationRestartDialog restartDialog;
	private control_help help;
	private Dailogesbutton pausedalogscript;
	/// <summary>
	/// Read only in Start, where it gates subscribing the resume, main-menu and restart buttons to
	/// their handlers.
	/// </summary>
	private bool dialoguecheck = true;
	private Rotation rotate;
	//
	public static  int pauseButtonClick;
	public Sprite permannet;
	private SpritesheetAnimation lifebar;
	public  static int life=5;
		private Texture2D bg_transparent;
	public GameObject loading,Licence;
	public GameObject Ok;
	private RaycastHit hit;
	private int count=0;
	private AudioClip sound_ignition;
	private AudioClip sound_win;
	private AudioClip sound_fail;
	private AudioClip sound_star;
	private AudioClip sound_touch;
	private AudioClip sound_crash;
	private AudioClip sound_coinMixer;
	//Level Conditions
	private int formula;
	private int[] Level_BestTime;
	private int[] Level_WorstTime;
	private int[] CoinDelay_Array;
	
	private Texture2D levelName;
	
	//Coins
	private GameObject coin;
	private CoinScript coinScript;
	
	//
	private GameObject label;	
	private GameObject select;
	public GameObject resume;
	public GameObject mainmenu;
	public GameObject restart;
	/// <summary>
	/// The one active car; pausing, resuming and game-over handling all address it, so Start has to
	/// find a car whose name matches the stored selection.
	/// </summary>
	private GameObject selectedCar;
	
	private int showUnlockDialog;
	private bool showHintDialog;
	
	//	
	// The hint & unlock car dialog assets;
	private Texture2D texture_dialog_carUnlock;
	private Texture2D texture_dialog_carHint;
	private Texture2D texture_Bike;
	private Texture2D texture_dialog_sureUnlock;
	private Texture2D texture_dialog_useit;
	private GUISkin button_Ok;
	private GUISkin button_Dismiss;
	private GUISkin button_UnlockIt;
	private GUISkin button_GetIt;
	private GUISkin button_UseIt;
	private GUISkin button_Later;
	private GUISkin skin_font_hint;
	
	private int unlockedCash;
	private int unlockedCoins;
	private string unlockedName;
	
	
	//Dailog 
	private int totalCars = 5;
	private UnlockCarDialog unlockCarDialog;
	
	//*************************************************************************
	// reset game
	//*************************************************************************
		
	private void ResetGame()
	{
		// Clears the static flags, which otherwise carry over from the previous scene, and
		// replaces the totalcash read from "score" earlier in Start with the "cash" value. The
		// Resume call adds time to the timer's paused total, but StartTime, later in Start, calls
		// reset, which zeroes it.
		isGameOver = false;
		isGamePaused = false;
		isCrashed = false;
		totalcash = PlayerPrefs.GetInt("cash",0);
		
		gameTimer.Resume();
		isGameStarted = false;	
	}

	//*************************************************************************
	// start
	//*************************************************************************	
	private void Start()
	{
		AddControllerScript.hudScriptAdd();
		//
		
		if(dialoguecheck){
		// Each button object carries a Dailogesbutton whose Touch_down_click event fires the
		// matching handler; the same field is reused for all three lookups.
		pausedalogscript = resume.GetComponent<Dailogesbutton>();
		pausedalogscript.Touch_down_click += Button_Resume_OnClick;
		pausedalogscript = mainmenu.GetComponent<Dailogesbutton>();
		pausedalogscript.Touch_down_click += Button_MainMenu_OnClick;
		pausedalogscript = restart.GetComponent<Dailogesbutton>();
		pausedalogscript.Touch_down_click += Button_Restart_OnClick;
		}
		// Replaces the inspector-assigned hcamera with a camera named "hcamera". If several match,
		// the last wins; with none, the assigned value stays. Update casts its ray from this
		// camera.
		for(int i = 0; i< Camera.allCameras.Length;i++)
		{
			if(Camera.allCameras[i].name =="hcamera")
			{
				hcamera = Camera.allCameras[i];
			}
		}
		level = Application.loadedLevel;
		
		Level_BestTime = new int[]{17,19,24,23,18,25,25,20,26,35,32,40,30,40,50,43,35,28,54,36};
		Level_WorstTime = new int[]{30,30,30,120,60,30,50,50,55,35,50,50,60,120,120,120,60,60,120,120};
		CoinDelay_Array = new int[]{10,10,10,10,10,17,20,17,18,15,23,21,20,21,30,35,18,20,27,27};
		
		// The scene index minus 3 picks the name texture, so scene 4 loads "Names/l1".
		levelName = (Texture2D)Resources.Load("Names/l"+(level-3), typeof(Texture2D));
		
		
		string selectedCarName = PlayerPrefs.GetString ("selected_car");
		
		Screen.orientation = ScreenOrientation.LandscapeLeft;	
		PlayerPrefs.SetFloat("gametime",2000);
		// get sound references
		sound_ignition = (AudioClip)Resources.Load("Sounds/car1", typeof(AudioClip));
		sound_win = (AudioClip)Resources.Load("Sounds/win", typeof(AudioClip));
		sound_fail = (AudioClip)Resources.Load("Sounds/fail", typeof(AudioClip));
		sound_star = (AudioClip)Resources.Load("Sounds/star", typeof(AudioClip));
		sound_touch = (AudioClip)Resources.Load("Sounds/click", typeof(AudioClip));
		sound_crash = (AudioClip)Resources.Load("Sounds/crash", typeof(AudioClip));
		sound_coinMixer = (AudioClip)Resources.Load("Sounds/coins_mixdown5", typeof(AudioClip));
		
		// FindGameObjectsWithTag returns only active objects, so each car has to be active when
		// the scene loads to be found here.
		Cars = GameObject.FindGameObjectsWithTag("Cars");
		
		// Shows the car whose name equals the saved selection and hides the rest; with duplicate
		// names, every match is activated and the last becomes selectedCar.
		foreach (GameObject car in Cars)
		{
			if (car.name == selectedCarName)
			{
				car.SetActive(true);
				selectedCar = car;
			}
			else
				car.SetActive(false);
		}
		selectedCar.SetActive(true);
		rotate =  selectedCar.GetComponent<Rotation>();
		
		// Play_ButtonClickSound and the win and fail sounds play through this AudioSource via the
		// audio property.
		gameObject.AddComponent(typeof(AudioSource));
		
		totalcash = PlayerPrefs.GetInt("score",0);
		
		PlayerPrefs.SetInt ("car1", 1);
		// Template object that CreateGameTimer clones; the template is deactivated afterwards, so
		// only the clone's OnGUI draws and counts.
		prefab_game_timer = new GameObject("GameTimer");
		prefab_game_timer.AddComponent("GameTimer");
		// MaxEarning picks the limit in seconds. A value of 1 gives 90 and also sets Mode 1, which
		// makes GameTimer label the count "/90"; 2 gives 800; 0 gives 400.
		if(PlayerPrefs.GetInt ("MaxEarning")==1)
		{	 
			gameTimer = CreateGameTimer(90);	 
			 PlayerPrefs.SetInt("Mode",1);
		}
		if(PlayerPrefs.GetInt ("MaxEarning")==2){
	gameTimer = CreateGameTimer(800);
		}
		if(PlayerPrefs.GetInt ("MaxEarning")==0){
			gameTimer = CreateGameTimer(400);
		}
		
		prefab_game_timer.SetActive(false);
		
		gameGUI = new GameGUI();
		
		help= new control_help();
		help.button_k+=new control_help.OnClickEvent(button_k);
		gameGUI.MainMenu_Button_Pause_OnClick += MainMenu_Button_Pause_OnClick;
		
		gameOverDialog = new GameOverDialog();
		gameOverDialog.Button_Restart_OnClick += 
			Button_Restart_OnClick;
		gameOverDialog.Button_MainMenu_OnClick += 
			Button_MainMenu_OnClick;
		gameOverDialog.Button_Next_OnClick+=Button_Next_OnClick;
		
		exitDialog = new ConfirmationExitDialog();
		exitDialog.Exit_Button_Yes_OnClick += 
			Exit_Button_Yes_OnClick;
		exitDialog.Exit_Button_No_OnClick += 
			Exit_Button_No_OnClick;
		
		restartDialog = new ConfirmationRestartDialog();
		restartDialog.Restart_Button_Yes_OnClick += 
			Restart_Button_Yes_OnClick;
		restartDialog.Restart_Button_No_OnClick += 
			Restart_Button_No_OnClick;
		
		//Background
		bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));
		
		// Fonts
		skin_font = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu", typeof(GUISkin));
		
		// Has to follow the timer creation above, since ResetGame calls gameTimer.Resume.
		ResetGame();
		transform.tag = "GamePlay";
		
		LoadHintDialog();
	
		// The label font size scales with screen height through Utils.getY.
		skin_font.label.fontSize=(int) Utils.getY(20);
		// Rescales the loading object's x by the screen aspect relative to an 800 by 480 layout.
		// At 1280 by 720, an x of 100 becomes 100 * 480 / 800 * 1280 / 720 ≈ 106.7; at 800 by 480
		// it is unchanged.
		float x = loading.transform.localPosition.x*480/800*Screen.width/Screen.height;
		loading.transform.localPosition = new Vector3(x,loading.transform.localPosition.y,loading.transform.localPosition.z) ;
		gameTimer.StartTime();
		print(selectedCar.name);
		// MainMenu_Button_Pause_OnClick checks isGameStarted, so pausing does nothing until this
		// point.
		isGameStarted = true;
		selectedCar.GetComponent<CarController>().isGameStarted(isGameStarted);

	}
	private void button_k()
	{
	}
	private void Button_Next_OnClick()
	{
		// In scene 4 it shows the Licence panel, hides the HUD and counters and stops steering;
		// Update then loads the next scene when the Ok object is clicked. Other scenes go to
		// loadCarUnlockDialog.
		loading.SetActive(true);
		Play_ButtonClickSound();
		gameOverDialog.Hide();
		if(Application.loadedLevel ==4){
			Licence.SetActive(true);
		gamegui=false;
		font=false;
			rotate.stopsteer=false;
		}
		else{
		loadCarUnlockDialog();
		}
	}	
	//*************************************************************************
	// restart button
	//*************************************************************************
	
	private void Button_Restart_OnClick()
	{
		Play_ButtonClickSound();
		// After game over, the dialog is hidden and the timer and car are paused before the
		// reload; during play, the pause panel is hidden first.
		if (isGameOver)
		{
			gameOverDialog.Hide();
			gameTimer.Pause();
			StopGameObjects(false);
			
			Application.LoadLevel(Application.loadedLevel);
		}
		else
		{
			dialoguecheck = false;
			pausedalog.SetActive(false);
			Application.LoadLevel(Application.loadedLevel);
		}
	}
	
	//*************************************************************************
	// restart_button_yes
	//*************************************************************************
	
	private void Restart_Button_Yes_OnClick()
	{
		// Turns the HUD, counter and steering flags back on before reloading the current scene.
		loading.SetActive(true);
		gamegui = true;
		font=true;
		rotate.stopsteer=true;
		Play_ButtonClickSound();
		Application.LoadLevel(Application.loadedLevel);
	}
	
	private void Restart_Button_No_OnClick()
	{
		Play_ButtonClickSound();
		restartDialog.Hide();
		
		// Returns from the restart confirmation to the pause panel, leaving the game paused.
		dialoguecheck = true;
		pausedalog.SetActive(true);
	}
	
	//*************************************************************************
	// quit button
	//*************************************************************************
	
	private void Button_MainMenu_OnClick()
	{
		Play_ButtonClickSound();
		// With the game over it bumps "rateus" (a value of -1 is kept; otherwise 0 becomes 1, and
		// so on), sets "ad_flag" to 2, saves and loads scene 1. During play it instead opens the
		// exit confirmation and hides the pause panel and HUD.
		if (isGameOver)
		{
			loading.SetActive(true);
			if(PlayerPrefs.GetInt("rateus",0)!=-1)
			{
				PlayerPrefs.SetInt("rateus",(PlayerPrefs.GetInt("rateus",0)+1));
			}
			PlayerPrefs.SetInt("ad_flag",2);
			PlayerPrefs.Save();
			Application.LoadLevel(1);	
			
		}
		else
		{
			dialoguecheck = false;
			exitDialog.Show();
			gamegui=false;
			pausedalog.SetActive(false);
		
		}
	}
	
	//*************************************************************************
	// Button resume
	//*************************************************************************
	
	private void Button_Resume_OnClick()
	{
		// Undoes MainMenu_Button_Pause_OnClick: steering, HUD and counters come back on, the pause
		// panel is hidden, then the timer and car resume.
		rotate.stopsteer = true;
		gamegui=true;
		font=true;
		Play_ButtonClickSound();
		pausedalog.SetActive(false);
		isGamePaused = false;
		
		ResumeGame();
	}
	
	//*************************************************************************
	// on click event
	//*************************************************************************
	
	private void MainMenu_Button_Pause_OnClick()
	{
		// Both Escape in Update and the GameGUI pause button land here; PauseGame then stops the
		// timer and the car.
		if(isGameStarted){
			AddControllerScript.ShowChartBoost();
			gamegui=false;
			font=false;
		Play_ButtonClickSound();
			rotate.stopsteer=false;
		pausedalog.SetActive(true);
			isGamePaused = true;
			PauseGame();
		}
	}
	
	//*************************************************************************
	// Exit yes click.
	//*************************************************************************
	
	private void Exit_Button_Yes_OnClick()
	{
		loading.SetActive(true);
		// The click sound plays only on an Android device, not in the editor; the preferences
		// written match the game-over path of Button_MainMenu_OnClick.
		if(Application.platform == RuntimePlatform.Android && !Application.isEditor)
		{
			Play_ButtonClickSound();
		}
				
		if(PlayerPrefs.GetInt("rateus",0)!=-1)
		{
			PlayerPrefs.SetInt("rateus",(PlayerPrefs.GetInt("rateus",0)+1));
		}
		PlayerPrefs.SetInt("ad_flag",2);
		PlayerPrefs.Save();
		Application.LoadLevel(1);
	}
	
	//*************************************************************************
	// Exit no click.
	//*************************************************************************
	
	private void Exit_Button_No_OnClick()
	{
		// Closes the exit confirmation and brings the pause panel back, leaving the game paused.
		dialoguecheck = true;
		Play_ButtonClickSound();
		exitDialog.Hide();
		pausedalog.SetActive(true);
	}

	//*************************************************************************
	// pause game
	//*************************************************************************
	
	private void PauseGame()
	{
		// Pairs with ResumeGame: the timer stops counting and the car receives Pause(true).
		gameTimer.Pause();
		StopGameObjects(true);
		AddControllerScript.ShowChartBoost();
	
		if(Application.platform == RuntimePlatform.Android)
		{
			Debug.Log("*** ExchangerPluginAndroid Interstitial() Called  ");		
		}
	}
	
	//*************************************************************************
	// resume game
	//*************************************************************************
	
	private void ResumeGame()
	{
		gameTimer.Resume();
		StopGameObjects(false);
	}
	
	
	//*************************************************************************
	// stop game objects
	//*************************************************************************
	
	public  void StopGameObjects(bool stop)
	{
		// Component.SendMessage reaches every script on the car's GameObject, so each of these two
		// calls delivers Pause(stop) to all of its scripts that define Pause.
		selectedCar.GetComponent("Rotation").SendMessage("Pause", stop);
		selectedCar.GetComponent("CarController").SendMessage("Pause", stop);		
	}
	
	//*************************************************************************
	// not like us
	//*************************************************************************

	private void RateUs_Button_Sure_OnClick()
	{
		Play_ButtonClickSound();
	}
	
	private void Button_Continue_OnClick()
	{
		Play_ButtonClickSound();
	}
	

	//*************************************************************************
	// monitor the elapsed time and reset passenger timer.
	//*************************************************************************
	
	public void RestartPassengerTime()
	{
		// StartTime already calls reset, so elapsed time restarts from zero and the last trigger
		// point is cleared.
		gameTimer.reset();
		gameTimer.StartTime();
	}
	
	//*************************************************************************
	// Game over from crash
	//*************************************************************************
	
	public void SetGameOverWithCrash(int val)
	{
		// GameTimer invokes this by message with 2 when its limit passes. The elapsed time is
		// saved whole and split, so 135 seconds stores "135 sec", mm 2 and ss 15.
		int elapsedTime = gameTimer.GetElapsedTime();
		PlayerPrefs.SetString("time",""+elapsedTime+" sec");
		PlayerPrefs.SetInt("mm",elapsedTime/60);
		PlayerPrefs.SetInt("ss",elapsedTime%60);
		Handheld.Vibrate();
		bool action = false;
		// A value of 1 records a completion (LevelcompleteMode 1) and 2 a failure
		// (LevelcompleteMode 3). Both store the current scene as NextLevel, stop the timer and
		// car, silence the car and load "GameOver". Any other value only saves the time and
		// vibrates.
		if(val == 1)  // Level complete value
		{	
			print("here");
			StopGameObjects(true);
			PlayerPrefs.SetInt("NextLevel",Application.loadedLevel);
			PlayerPrefs.SetInt("LevelcompleteMode",1);
			    gameTimer.Pause();
			audio.PlayOneShot(sound_win);
			isGameOver = true;
			isCrashed = false;
	
			selectedCar.GetComponent("CarController").SendMessage("stopAllSounds");
			Application.LoadLevel("GameOver");	
		}
		else if(val == 2) // Level failed value
		{
			PlayerPrefs.SetInt("LevelcompleteMode",3);
			PlayerPrefs.SetInt("NextLevel" ,Application.loadedLevel);
			isCrashed = true;
			isGameOver = true;
			gameTimer.Pause();
			
			audio.PlayOneShot(sound_fail);
			StopGameObjects(true);
			selectedCar.GetComponent("CarController").SendMessage("stopAllSounds");
			Application.LoadLevel("GameOver");	
		}
		if ( action && Application.platform == RuntimePlatform.Android)
		{
			Debug.Log("*** Chartboost Interstitial() Called  ");
		}
		// Still runs after LoadLevel returns, so the values set above are written.
		PlayerPrefs.Save();
	}
	
	//*************************************************************************
	// update
	//*************************************************************************
	private void Update()
	{
		// Escape opens pause while no game-over dialog is shown and the game is not over.
		if (!gameOverDialog.isShown && !isGameOver && Input.GetKeyDown(KeyCode.Escape))
		{
			MainMenu_Button_Pause_OnClick();
		}
		// Each frame a ray is cast from hcamera through the pointer; in scene 4, a left click on
		// the Ok object advances to the next scene index.
		Ray ray = hcamera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0) && hit.collider.gameObject==Ok && Application.loadedLevel ==4)
		{
			Play_ButtonClickSound();
			Application.LoadLevel(Application.loadedLevel+1);
		}
	}
	
	//*************************************************************************
	// create game timer
	//*************************************************************************
	private GameTimer CreateGameTimer(int delay_)
	{
		// Awake runs on the clone during Instantiate, so the bar texture is loaded before
		// SetTimeDuration reads its width.
		GameObject gameObj = (GameObject) Instantiate(prefab_game_timer, Vector3.zero, Quaternion.identity);
		GameTimer timer = (GameTimer)gameObj.GetComponent("GameTimer");
		timer.SetTimeDuration(delay_);
		return timer;
	}
	
	//*************************************************************************
	// on gui
	//*************************************************************************
	private void OnGUI()
	{
		// GUI.depth 1 here is lower than GameTimer's 2, so these dialogs draw above the timer
		// label; each open dialog sits over a full-screen transparent texture.
		if(gamegui){
		gameGUI.OnGUI();
		}
		GUI.skin = skin_font;
		if(font){
		// Both counters are read straight from the "rupees" and "passengers" preferences on every
		// GUI pass.
		GUI.Label(new Rect( Utils.getX(110f),Utils.getY(140f),200,100),""+PlayerPrefs.GetInt("rupees"));
		GUI.Label(new Rect( Utils.getX(110f),Utils.getY(170f),200,100),""+PlayerPrefs.GetInt("passengers"));
		}
		//Game Over Dialog
		GUI.depth = 1;
		if (gameOverDialog.isShown)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), bg_transparent);
			gameOverDialog.OnGUI();
			
		}
		
		// show Exit Dialog
		if (exitDialog.isShown)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), bg_transparent);
			exitDialog.OnGUI();
		}
		
		// show Restart Dialog
		if (restartDialog.isShown)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), bg_transparent);
			restartDialog.OnGUI();
		}
	}
	

	
	
	//*************************************************************************
	// load hint dialog
	//*************************************************************************
	
	void LoadHintDialog()
	{
		
	}
	
	//*************************************************************************
	// load car unlock dialog
	//*************************************************************************
	
	void loadCarUnlockDialog()
	{
		
	}
	
	//*************************************************************************
	// unlock car dialog yes button click
	//*************************************************************************
	
	public void UnlockCar_Yes_OnClick()
	{
		
	}
	
	//*************************************************************************
	// unlock car dialog no button click
	//*************************************************************************
	
	public void UnlockCar_No_OnClick()
	{
		unlockCarDialog.Hide();
		
		Play_ButtonClickSound();
	}
	
	
	private void GUI_CarUnlock()
	{
		
	}
	//***********************************
	// play button click sound
	//***********************************
	void Play_ButtonClickSound()
	{
		// Plays through the AudioSource that Start adds.
		audio.PlayOneShot(sound_touch);
	}
	
} // end of class GamePlayScript
