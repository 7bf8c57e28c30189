/*
 * Shows a level-locked notice over a full-screen transparent backdrop with one OK button, drawn
 * with Unity's immediate-mode GUI. Show and Hide flip isShown, and the owner must call OnGUI on
 * each GUI pass for the notice to appear.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

public class LevelLockedDialog
{
	private GUISkin button_sure;

	private Texture2D dialog;
	private Texture2D bg_transparent;
    public bool isShown = false;
	private Rect rect;
	public LevelLockedDialog ()
	{


		dialog =(Texture2D)  Resources.Load ("Dialogs/Dialog_Level_Locked", typeof(Texture2D));

		bg_transparent = (Texture2D)Resources.Load ("bg_transparent", typeof(Texture2D));

		button_sure = (GUISkin) Resources.Load ("GUISkins/Selection Screens/Button_Ok", typeof(GUISkin));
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
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), bg_transparent);
			GUI.DrawTexture (rect, dialog);
			GUI.skin = button_sure;
			if (GUI.Button (new Rect (Utils.getX(350), Utils.getY(280), Utils.getX(button_sure.button.active.background.width), Utils.getY(button_sure.button.active.background.height)), string.Empty)) {
				// Hiding first means the next OnGUI pass draws nothing. sound_click is then raised
				// directly, so it needs a handler attached.
				Hide ();
				Debug.Log ("HIDE");
				sound_click ();

			}
		}
	}
	public event Action sound_click;
}
