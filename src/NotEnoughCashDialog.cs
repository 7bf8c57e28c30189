using UnityEngine;

/// <summary>
/// Tells the player that the rupees do not cover the car; Ok hides it, then raises its event.
/// </summary>
public class NotEnoughCashDialog
{
	private GUISkin button_ok;
	private Texture2D dialog;
	public bool isShown = false;
	private Rect rect;
	public NotEnoughCashDialog ()
	{
		dialog = (Texture2D) Resources.Load ("Dialogs/Dialog_NotEnoughCash", typeof(Texture2D));
		button_ok = (GUISkin) Resources.Load ("GUISkins/Selection Screens/Button_Ok", typeof(GUISkin));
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
			GUI.skin = button_ok;
			if (GUI.Button (new Rect (Utils.getX(350), Utils.getY(280), Utils.getX(button_ok.button.active.background.width), Utils.getY(button_ok.button.active.background.height)), string.Empty)) {
				Hide ();
				NoCash_Button_Ok_OnClick ();
			}
		}
	}
	public event OnClickEvent NoCash_Button_Ok_OnClick;
	public delegate void OnClickEvent ();
}
