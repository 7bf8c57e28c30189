using UnityEngine;

/// <summary>
/// Asks whether to buy the locked car; yes and no raise their events.
/// </summary>
public class UnlockCarDialog : DialogBase
{
	private GUISkin button_yes = Skin ("Game Play/Button_Yes");
	private GUISkin button_no = Skin ("Game Play/Button_No");
	public UnlockCarDialog () : base ("Dialog_UnlockCar")
	{
	}
	public void OnGUI ()
	{
		if (isShown) {
			DrawDialog ();
			if (Button (button_yes, 240)) {
				UnlockCar_Yes_OnClick ();
			}
			if (Button (button_no, 430)) {
				UnlockCar_No_OnClick ();
			}
		}
	}
	public event OnClickEvent UnlockCar_Yes_OnClick, UnlockCar_No_OnClick;
	public delegate void OnClickEvent ();
}
