using UnityEngine;

/// <summary>
/// Asks the player to rate the game. Rate opens the store page and stores "rateus" = -1 so the
/// dialog is not shown again; Later raises RateUs_Button_Later_OnClick.
/// </summary>
public class RateUsDialog
{
	private GUISkin button_rate;
	private GUISkin button_later;
	private Texture2D dialog;
	public bool isShown = false;
	private Rect rect;
	public RateUsDialog ()
	{
		dialog = (Texture2D) Resources.Load ("Dialogs/Dialog_RateUs", typeof(Texture2D));
		button_rate = (GUISkin) Resources.Load ("GUISkins/Main Menu/Button_Rate", typeof(GUISkin));
		button_later = (GUISkin) Resources.Load ("GUISkins/Main Menu/Button_Later", typeof(GUISkin));
		rect = new Rect (Screen.width / 2 - Utils.getX (dialog.width) / 2, Screen.height / 2 - Utils.getY (dialog.height) / 2, Utils.getX (dialog.width), Utils.getY (dialog.height));
	}
	public void Show ()
	{
		isShown = true;
	}
	public void Hide ()
	{
		isShown = false;
	}
	public void OnGUI ()
	{
		if (isShown) {
			GUI.DrawTexture (rect, dialog);
			GUI.skin = button_rate;
			if (GUI.Button (new Rect (Utils.getX(240), Utils.getY(280), Utils.getX(button_rate.button.active.background.width), Utils.getY(button_rate.button.active.background.height)), string.Empty)) {
				Application.OpenURL ("market://details?id=com.example.busdriver3dsimulator");
				PlayerPrefs.SetInt ("rateus", -1);
				PlayerPrefs.Save ();
				Hide ();
			}
			GUI.skin = button_later;
			if (GUI.Button (new Rect (Utils.getX(430), Utils.getY(280), Utils.getX(button_later.button.active.background.width), Utils.getY(button_later.button.active.background.height)), string.Empty)) {
				RateUs_Button_Later_OnClick ();
			}
		}
	}
	public event OnClickEvent RateUs_Button_Later_OnClick;
	public delegate void OnClickEvent ();
}
