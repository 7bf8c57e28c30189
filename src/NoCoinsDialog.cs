/*
 * Draws the no-coins dialog and its two buttons on the shared row when shown, raising an event for
 * each click.
 */
using UnityEngine;

/// <summary>
/// Offers more coins; Later and More-coins raise their events.
/// </summary>
public class NoCoinsDialog : DialogBase
{
	private GUISkin button_later = Skin ("Main Menu/Button_Later");
	private GUISkin button_morecoins = Skin ("Selection Screens/Button_MoreCoins");
	public NoCoinsDialog () : base ("Dialog_NoCoins")
	{
	}
	public void OnGUI ()
	{
		if (isShown) {
			DrawDialog ();
			// Later sits at design x 240 and More-coins at 430.
			if (Button (button_later, 240)) {
				NoCoins_Button_Later_OnClick ();
			}
			if (Button (button_morecoins, 430)) {
				NoCoins_Button_Morecoins_OnClick ();
			}
		}
	}
	public event OnClickEvent NoCoins_Button_Later_OnClick, NoCoins_Button_Morecoins_OnClick;
	public delegate void OnClickEvent ();
}
