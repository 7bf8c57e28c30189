using UnityEngine;

/// <summary>
/// Asks the player to rate the game. Rate opens the store page and stores "rateus" = -1 so the
/// dialog is not shown again, then lets the menu buttons answer; Later raises RateUs_Button_Later_OnClick.
/// </summary>
public class RateUsDialog : DialogBase
{
	private GUISkin button_rate = Skin ("Main Menu/Button_Rate");
	private GUISkin button_later = Skin ("Main Menu/Button_Later");
	public RateUsDialog () : base ("Dialog_RateUs")
	{
	}
	public void OnGUI ()
	{
		if (isShown) {
			DrawDialog ();
			if (Button (button_rate, 240)) {
				Application.OpenURL ("market://details?id=com.example.busdriver3dsimulator");
				PlayerPrefs.SetInt ("rateus", -1);
				PlayerPrefs.Save ();
				Hide ();
				MainMenuSceneScript.disableButtons = false;
			}
			if (Button (button_later, 430)) {
				RateUs_Button_Later_OnClick ();
			}
		}
	}
	public event OnClickEvent RateUs_Button_Later_OnClick;
	public delegate void OnClickEvent ();
}
