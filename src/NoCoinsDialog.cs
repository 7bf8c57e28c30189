using UnityEngine;

/// <summary>
/// Offers more coins; Later and More-coins raise their events.
/// </summary>
public class NoCoinsDialog
{
	private GUISkin button_later;
	private GUISkin button_morecoins;
	private Texture2D dialog;
	public bool isShown = false;
	private Rect rect;
	public NoCoinsDialog ()
	{
		dialog = (Texture2D) Resources.Load ("Dialogs/Dialog_NoCoins", typeof(Texture2D));
		button_later = (GUISkin) Resources.Load ("GUISkins/Main Menu/Button_Later", typeof(GUISkin));
		button_morecoins = (GUISkin) Resources.Load ("GUISkins/Selection Screens/Button_MoreCoins", typeof(GUISkin));
		rect = new Rect (Screen.width / 2 - Utils.getX (dialog.width) / 2, Screen.height / 2 - Utils.getY (dialog.height) / 2, Utils.getX (dialog.width), Utils.getY (dialog.height));
	}
	public void Hide ()
	{
		isShown = false;
	}
	public void OnGUI ()
	{
		if (isShown) {
			GUI.DrawTexture (rect, dialog);
			GUI.skin = button_later;
			if (GUI.Button (new Rect (Utils.getX(240), Utils.getY(280), Utils.getX(button_later.button.active.background.width), Utils.getY(button_later.button.active.background.height)), string.Empty)) {
				NoCoins_Button_Later_OnClick ();
			}
			GUI.skin = button_morecoins;
			if (GUI.Button (new Rect (Utils.getX(430), Utils.getY(280), Utils.getX(button_morecoins.button.active.background.width), Utils.getY(button_morecoins.button.active.background.height)), string.Empty)) {
				NoCoins_Button_Morecoins_OnClick ();
			}
		}
	}
	public event OnClickEvent NoCoins_Button_Later_OnClick, NoCoins_Button_Morecoins_OnClick;
	public delegate void OnClickEvent ();
}
