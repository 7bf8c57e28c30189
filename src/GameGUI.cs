/*
 * Loads three GUI skins once and, on each OnGUI call, draws the pause button at the top right and
 * the two pedals at the bottom right, in 800x480 design units that Utils scales. A pause click
 * raises MainMenu_Button_Pause_OnClick.
 */
using UnityEngine;

/// <summary>
/// Play HUD drawn by GamePlayScript.OnGUI: the pause button, and the race and brake pedals, whose
/// state CarController reads from race and brake.
/// </summary>
public class GameGUI
{
	private GUISkin button_pause;
	private GUISkin button_race;
	private GUISkin button_brake;
	public bool race;
	public bool brake;

	public GameGUI ()
	{
		button_pause = (GUISkin) Resources.Load ("GUISkins/Game Play/Button_Pause", typeof(GUISkin));
		button_race = (GUISkin) Resources.Load ("GUISkins/Game Play/Button_Race", typeof(GUISkin));
		button_brake = (GUISkin) Resources.Load ("GUISkins/Game Play/Button_Brake", typeof(GUISkin));
	}

	public void OnGUI ()
	{
		GUI.skin = button_pause;
		if (GUI.Button (new Rect (Screen.width - Utils.getX(80), Utils.getY(20), Utils.getX(button_pause.button.normal.background.width), Utils.getY(button_pause.button.normal.background.height)), string.Empty)) {
			MainMenu_Button_Pause_OnClick ();
		}
		GUI.skin = button_race;
		// RepeatButton is true only while held, so race and brake are rewritten on every call; on
		// a 1600x960 screen the brake pedal's left edge is 480 pixels from the right.
		race = GUI.RepeatButton (new Rect (Screen.width - Utils.getX(120), Screen.height - Utils.getY(150), Utils.getX(button_race.button.normal.background.width), Utils.getY(button_race.button.normal.background.height)), string.Empty);
		GUI.skin = button_brake;
		brake = GUI.RepeatButton (new Rect (Screen.width - Utils.getX(240), Screen.height - Utils.getY(110), Utils.getX(button_brake.button.normal.background.width), Utils.getY(button_brake.button.normal.background.height)), string.Empty);
	}

	public event OnClickEvent MainMenu_Button_Pause_OnClick;
	public delegate void OnClickEvent ();
}
