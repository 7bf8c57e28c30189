using UnityEngine;

/// <summary>
/// Tells the player that the coins do not cover the car; Ok hides it.
/// </summary>
public class NotEnoughCoinsDialog : DialogBase
{
	private GUISkin button_ok = Skin ("Selection Screens/Button_Ok");
	public NotEnoughCoinsDialog () : base ("Dialog_NotEnoughCoins")
	{
	}
	public void OnGUI ()
	{
		if (isShown) {
			DrawDialog ();
			if (Button (button_ok, 350)) {
				Hide ();
			}
		}
	}
}
