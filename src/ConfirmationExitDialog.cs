/*
 * Draws an exit confirmation dialog with Unity's immediate-mode GUI and reports the player's
 * answer through two events. The constructor loads the dialog texture and both button skins from
 * Resources and centers the dialog rect once, using the screen size at that moment. Show and Hide
 * only flip isShown. The owner must call OnGUI from its own OnGUI so the dialog is drawn and the
 * buttons are polled.
 */
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

public class ConfirmationExitDialog
{
	private GUISkin button_yes;
	private GUISkin button_no;
	private Texture2D dialog;
    public bool isShown = false;
	private Rect rect;
	public ConfirmationExitDialog ()
	{
		dialog =(Texture2D)  Resources.Load ("Dialogs/Dialog_Exit", typeof(Texture2D));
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

        
		GUI.depth = 1;
		if (isShown) {
			GUI.DrawTexture (rect, dialog);
			GUI.skin = button_yes;
			// Button positions are screen coordinates scaled by Utils.getX and getY, not offsets
			// inside rect. Each event is invoked directly, so a handler must be attached before
			// the first click.
			if (GUI.Button (new Rect (Utils.getX(240), Utils.getY(280), Utils.getX(button_yes.button.active.background.width), Utils.getY(button_yes.button.active.background.height)), string.Empty)) {
				Exit_Button_Yes_OnClick ();

			}
			GUI.skin = button_no;
			if (GUI.Button (new Rect (Utils.getX(430), Utils.getY(280), Utils.getX(button_yes.button.active.background.width), Utils.getY(button_yes.button.active.background.height)), string.Empty)) {
				Exit_Button_No_OnClick ();
			}
		}
	}
	public event OnClickEvent Exit_Button_Yes_OnClick, Exit_Button_No_OnClick;
	public delegate void OnClickEvent ();

}
