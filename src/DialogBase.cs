using UnityEngine;

/// <summary>
/// The part that the dialogs written beside ConfirmationExitDialog share: the centred dialog art,
/// isShown, Show and Hide, and buttons on the row at design y 280.
/// </summary>
public class DialogBase
{
	public bool isShown = false;
	private Texture2D dialog;
	private Rect rect;

	protected DialogBase (string texture)
	{
		dialog = (Texture2D) Resources.Load ("Dialogs/" + texture, typeof(Texture2D));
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
	protected static GUISkin Skin (string path)
	{
		return (GUISkin) Resources.Load ("GUISkins/" + path, typeof(GUISkin));
	}
	protected void DrawDialog ()
	{
		GUI.DrawTexture (rect, dialog);
	}
	protected static bool Button (GUISkin skin, float x)
	{
		GUI.skin = skin;
		return GUI.Button (new Rect (Utils.getX(x), Utils.getY(280), Utils.getX(skin.button.active.background.width), Utils.getY(skin.button.active.background.height)), string.Empty);
	}
}
