/*
 * Draws a restart confirmation dialog with Unity's immediate-mode GUI and reports yes or no
 * through two events. The dialog texture and button skins are loaded and the centered rect is
 * fixed once in the constructor, from the screen size at that time. Show and Hide only toggle
 * isShown, and nothing appears unless the owner calls OnGUI on every GUI pass.
 */
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;
public class ConfirmationRestartDialog
{
	private GUISkin button_yes;
	private GUISkin button_no;
	private Texture2D dialog;
    public bool isShown = false;
	private Rect rect;
	public ConfirmationRestartDialog ()
	{
		dialog =(Texture2D)  Resources.Load ("Dialogs/Dialog_Restart", typeof(Texture2D));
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
			// Both buttons are placed in scaled screen coordinates, with the no button at x 420.
			// The events are raised directly, so handlers must be subscribed before a click.
			if (GUI.Button (new Rect (Utils.getX(240), Utils.getY(280), Utils.getX(button_yes.button.active.background.width), Utils.getY(button_yes.button.active.background.height)), string.Empty)) {
				Restart_Button_Yes_OnClick ();

			}
			GUI.skin = button_no;
			if (GUI.Button (new Rect (Utils.getX(420), Utils.getY(280), Utils.getX(button_yes.button.active.background.width), Utils.getY(button_yes.button.active.background.height)), string.Empty)) {
				Restart_Button_No_OnClick ();
			}
		}
	}
	public event OnClickEvent Restart_Button_Yes_OnClick, Restart_Button_No_OnClick;
	public delegate void OnClickEvent ();

}
