using UnityEngine;

/// <summary>
/// The "GameOver" scene: shows the level-complete dialog when "LevelcompleteMode" is 1, else the
/// time-up one; restart loads "NextLevel", menu loads the main menu.
/// </summary>
public class GameOverSceneScript : MonoBehaviour
{
	private GameOverDialog gameOverDialog;

	void Start ()
	{
		gameOverDialog = new GameOverDialog ();
		gameOverDialog.Button_Restart_OnClick += Button_Restart_OnClick;
		gameOverDialog.Button_MainMenu_OnClick += Button_MainMenu_OnClick;
		gameOverDialog.Leader_board += Leader_board;
		gameOverDialog.Show (PlayerPrefs.GetInt ("LevelcompleteMode") == 1 ? 1 : 2);
	}

	void OnGUI ()
	{
		gameOverDialog.OnGUI ();
	}

	private void Button_Restart_OnClick ()
	{
		Application.LoadLevel (PlayerPrefs.GetInt ("NextLevel"));
	}

	private void Button_MainMenu_OnClick ()
	{
		Application.LoadLevel (1);
	}

	private void Leader_board ()
	{
		Social.ShowLeaderboardUI ();
	}
}
