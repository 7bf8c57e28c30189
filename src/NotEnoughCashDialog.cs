using UnityEngine;

/// <summary>
/// Tells the player that the rupees do not cover the car; Ok raises its event, whose handler hides it.
/// </summary>
public class NotEnoughCashDialog : DialogBase
{
	private GUISkin button_ok = Skin ("Selection Screens/Button_Ok");
	public NotEnoughCashDialog () : base ("Dialog_NotEnoughCash")
	{
	}
	public void OnGUI ()
	{
		if (isShown) {
			DrawDialog ();
			if (Button (button_ok, 350)) {
				NoCash_Button_Ok_OnClick ();
			}
		}
	}
	public event OnClickEvent NoCash_Button_Ok_OnClick;
	public delegate void OnClickEvent ();
}
