using UnityEngine;

/// <summary>
/// Asks whether to buy the locked car; yes and no raise their events.
/// </summary>
public class UnlockCarDialog
{
	private GUISkin button_yes;
	private GUISkin button_no;
	private Texture2D dialog;
	public bool isShown = false;
	private Rect rect;
	public UnlockCarDialog ()
	{
		dialog = (Texture2D) Resources.Load ("Dialogs/Dialog_UnlockCar", typeof(Texture2D));
		button_yes = (GUISkin) Resources.Load ("GUISkins/Game Play/Button_Yes", typeof(GUISkin));
		button_no = (GUISkin) Resources.Load ("GUISkins/Game Play/Button_No", typeof(GUISkin));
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
			GUI.skin = button_yes;
			if (GUI.Button (new Rect (Utils.getX(240), Utils.getY(280), Utils.getX(button_yes.button.active.background.width), Utils.getY(button_yes.button.active.background.height)), string.Empty)) {
				UnlockCar_Yes_OnClick ();
			}
			GUI.skin = button_no;
			if (GUI.Button (new Rect (Utils.getX(430), Utils.getY(280), Utils.getX(button_no.button.active.background.width), Utils.getY(button_no.button.active.background.height)), string.Empty)) {
				UnlockCar_No_OnClick ();
			}
		}
	}
	public event OnClickEvent UnlockCar_Yes_OnClick, UnlockCar_No_OnClick;
	public delegate void OnClickEvent ();
}
