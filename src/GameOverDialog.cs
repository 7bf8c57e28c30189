/*
 * Draws the end-of-game dialog with Unity's immediate-mode GUI, showing rupees, delivered
 * passengers and the stored time from PlayerPrefs. Menu, restart and leaderboard clicks are
 * reported through events. Show picks the dialog texture from the crash code and sets isShown, and
 * the owner must call OnGUI on each GUI pass. The dialog rect is computed once in the constructor
 * from the game over texture's size, and a texture swapped in later is drawn into that same rect.
 */
using System;
using UnityEngine;

public class GameOverDialog
{
	private GUISkin button_restart;
	private GUISkin button_mainmenu;
	
	private GUISkin button_next;
	private GUISkin  leaderBoard;

	private Texture2D dialog;
    private Texture2D caption;
    private Texture2D[] stars;
    private Texture2D star;
    public bool isShown = false;

	bool isGameOverWithinTime = false;
	private Rect rect ;
    private Texture2D animation;

    private float starTimer = 0;

    private float starsCounter = 0;
    private float starGained = 0;
    private float starGainedCounter = 0;
    public GameOverDialog()
    {
        dialog = (Texture2D)Resources.Load("Game Over/gameover dialog", typeof(Texture2D));
        star = (Texture2D)Resources.Load("Game Over/texture_star2", typeof(Texture2D));
        button_restart = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Restart", typeof(GUISkin));
        button_mainmenu = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu", typeof(GUISkin));
        button_next = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Next", typeof(GUISkin));
        leaderBoard = (GUISkin)Resources.Load("GUISkins/Game Play/LeaderBoard", typeof(GUISkin));
        button_next.label.fontSize = (int)Utils.getX(38f);
       button_restart.label.fontSize = (int)Utils.getX(22f);
       
        stars = new Texture2D[3];
        rect = new Rect(Screen.width / 2 - Utils.getX(dialog.width) / 2, Screen.height / 2 - Utils.getY(dialog.height) / 2, Utils.getX(dialog.width), Utils.getY(dialog.height));
    }
    public event OnClickEvent Button_Restart_OnClick;
    public event OnClickEvent Button_MainMenu_OnClick;
    public event OnClickEvent Button_Next_OnClick;
    public event OnClickEvent Audio_Star;

    public event Action Leader_board;
    /// <summary>
    /// crash 1 loads the game complete texture and sets isGameOverWithinTime, and 2 loads the
    /// time-up texture. Any other value keeps the texture already loaded, so Show(1) followed by
    /// Show(0) still shows the complete dialog.
    /// </summary>
    public void Show(int crash)
    {
        isShown = true;
        if (crash == 1)
        {
            isGameOverWithinTime = true;
        }
        else
        {
            isGameOverWithinTime = false;
        }
        if (crash == 2)
        {
            dialog = (Texture2D)Resources.Load("Game Over/timeup dialog", typeof(Texture2D));
        }
        else if (crash == 1)
        {
            
            dialog = (Texture2D)Resources.Load("Game Over/gamecomplete dialog", typeof(Texture2D));
        }
        starTimer = Time.time;


    }
    public void Hide()
    {

        isShown = false;

    }
    
    public void OnGUI()
    {
		if (isShown) {
			GUI.DrawTexture (rect, dialog);
			GUI.skin = button_mainmenu;
			if (GUI.Button (new Rect (Utils.getX(430), Utils.getY(290), Utils.getX(button_mainmenu.button.active.background.width), Utils.getY(button_mainmenu.button.active.background.height)), string.Empty)) {
                
				Button_MainMenu_OnClick ();
			}
			GUI.skin = button_restart;
			if (GUI.Button (new Rect (Utils.getX(240), Utils.getY(290), Utils.getX(button_restart.button.active.background.width), Utils.getY(button_restart.button.active.background.height)), string.Empty)) {

				Button_Restart_OnClick ();


			}


            // Set on every pass, so the labels below, drawn with the restart skin, use a scaled
            // size of 17 instead of the 22 set in the constructor.
            button_restart.label.fontSize = (int) Utils.getX(17f);
           

				// Label positions are scaled, but their 200 by 100 size is in raw pixels.
				GUI.Label (new Rect (Utils.getX (480), Utils.getY (160), 200, 100), PlayerPrefs.GetInt ("RemainingCustomer") + string.Empty);
				GUI.Label (new Rect (Utils.getX (370), Utils.getY (205), 200, 100), PlayerPrefs.GetString ("time"));
				GUI.Label (new Rect (Utils.getX (300), Utils.getY (160), 200, 100), PlayerPrefs.GetInt ("rupees") + string.Empty);

				GUI.skin = leaderBoard;
				if (GUI.Button (new Rect (Utils.getX (330), Utils.getY (240), Utils.getX (leaderBoard.button.active.background.width), Utils.getY (leaderBoard.button.active.background.height)), string.Empty)) {

					// Leader_board and the click events are invoked directly, so each needs a
					// handler attached before its button is pressed.
					Leader_board ();


				}

			}
		}
    public delegate void OnClickEvent ();
    
}
