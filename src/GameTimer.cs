/*
 * Counts seconds since StartTime using Time.timeSinceLevelLoad, minus any time spent paused, and
 * draws the count against its limit. Each OnGUI call also runs Toggle, which returns true once the
 * count reaches timeDelay. The timer then hides its label and sends SetGameOverWithCrash with 2 to
 * the object tagged "GamePlay". SetTimeDuration has to run before counting starts, and Pause and
 * Resume must alternate for the paused total to stay correct.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour
{
	/// <summary>
	/// Whole seconds from the previous computation, copied on each OnGUI call for other scripts to
	/// read.
	/// </summary>
	public static int UniversalTime;
	public bool isComplete=true;
	private double start;
	/// <summary>
	/// The count at which Toggle last fired; the next fire comes timeDelay seconds later.
	/// </summary>
	private double startTime;
	private double seconds;
	private bool isStarted;
	private double start_paused_seconds;
	private double paused_seconds;
	public bool isPaused;
	private float timeDelay;
	private float offsetx;
	
	public Texture2D texture_gameplay_timebar_clock;
	public Texture2D texture_gameplay_timebar;
	public Texture2D texture_gameplay_timerbar_back;
	private Rect timebar_rect;
	public GUISkin TimerShow;
//*********************************************************************************************************
//							Awake: loads the art, which a constructor may not do
//*********************************************************************************************************
	
	void Awake()
	{
		// asset load
		texture_gameplay_timebar_clock = (Texture2D)Resources.Load("GamePlay/timebar_clock", typeof(Texture2D));
		texture_gameplay_timebar = (Texture2D)Resources.Load("GamePlay/timebar", typeof(Texture2D));
		texture_gameplay_timerbar_back = (Texture2D)Resources.Load("GamePlay/timebar_back", typeof(Texture2D));
		this.TimerShow = (GUISkin)Resources.Load("GUISkins/Game Play/TimerSkin", typeof(GUISkin));
		//end
		
		timebar_rect = new Rect(Utils.getX(522f), Utils.getY(22f), 
			Utils.getX(texture_gameplay_timebar.width), Utils.getX(texture_gameplay_timebar.height));
	}
	
	//*********************************************************************************************************
	//							For Time Bar
	//*********************************************************************************************************
	public void ResetTime()
	{
		timebar_rect.width = Utils.getX(texture_gameplay_timebar.width);
		start = Time.timeSinceLevelLoad;
	}
	
	//*********************************************************************************************************
	//								On Gui
	//*********************************************************************************************************
	void OnGUI()
	{
		GUI.depth = 2;
		GUI.skin = TimerShow;
		TimerShow.label.fontSize=(int)Utils.getX(21);
		// Copied before Toggle recomputes seconds, so UniversalTime and the label trail by one
		// OnGUI call.
		UniversalTime =(int)seconds;
		// The divisor shown matches the limit GamePlayScript picked from the same preferences.
		if(isComplete){
			if(PlayerPrefs.GetInt ("Mode") == 1)
			{
				GUI.Label (new Rect(Utils.getX(60),Utils.getY(202),Utils.getX(100),Utils.getY(60)),""+((int)seconds)+"/90");
			}
			else
			{
				if(PlayerPrefs.GetInt ("MaxEarning")==2)
				{
					GUI.Label (new Rect(Utils.getX(60),Utils.getY(202),Utils.getX(110),Utils.getY(60)),""+((int)seconds)+"/800");
				}
				if(PlayerPrefs.GetInt ("MaxEarning")==0)
				{
					GUI.Label (new Rect(Utils.getX(60),Utils.getY(202),Utils.getX(100),Utils.getY(60)),""+((int)seconds)+"/400");
				}
			}
		}
		
		// GamePlayScript sets isGameOver when it handles this message, which keeps it from firing
		// again.
		if(Toggle() && !GamePlayScript.isGameOver)
		{
		isComplete=false;  
			GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash", 2);
		}
	}
	
	//*********************************************************************************************************
	//									For Game Timer
	//*********************************************************************************************************
	
	public void reset()
	{
		ResetTime();
		isStarted = false;
		isPaused = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	
	public void StartTime()
	{
		reset();
		
		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
	}
	
	public void Pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	
	/// <summary>
	/// Adds the span since the last Pause: paused at 40 and resumed at 52 adds 12 seconds.
	/// </summary>
	public void Resume()
	{
		isPaused = false;
		paused_seconds +=Time.timeSinceLevelLoad - start_paused_seconds;
	}
	
	public void SetTimeDuration(float t)
	{
		timeDelay = t;
		// Bar pixels per second: a 300-wide bar over 90 seconds gives about 3.33.
		offsetx = texture_gameplay_timebar.width/timeDelay;
	}
	
	/// <summary>
	/// Moving start later shortens the count; if start would pass the present, the whole timer
	/// resets. For example, start 10 at time 15 with t 8 gives 18, which triggers a reset.
	/// </summary>
	public void Increment(float t)
	{
		start += t;
		if(start > Time.timeSinceLevelLoad)
			reset();
	}
	
	public void Decrement(float t)
	{
		start -= t;
		// start may not precede the level's load; the penalty stays, up to that point.
		if(start < 0.0)
			start = 0.0;
	}
	
	public int GetElapsedTime()
	{
		// While paused, the last computed value is returned, so the count stays frozen.
		if(!isPaused)
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
		
			return (int)seconds;
		}
		else
			return (int) seconds;
	}
	/// <summary>
	/// With timeDelay 90, start 2 and 5 paused seconds, the count at time 97 is 90, so Toggle
	/// returns true and records 90; the next true comes at a count of 180. While paused it always
	/// returns false.
	/// </summary>
	public bool Toggle()
	{
		if(!isPaused)
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			
			if((seconds - startTime) >= timeDelay)
			{
				startTime = seconds;
				
				return true;
			}
			else
				return false;
			
		}
		else
			return false;
	}
}// end of class GameTimer
