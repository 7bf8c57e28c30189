// The components and dialogs that the scenes are made of.
using System;
using UnityEngine;
using Xunit;

/// <summary>Draws a dialog from a component's OnGUI, as its owner scene script does.</summary>
public class DialogHost : MonoBehaviour
{
	/// <summary>
	/// OnGUI calls draw with no null check, so it must be set before the first frame runs. Swapping
	/// it lets one host draw a different dialog at each step.
	/// </summary>
	public Action draw;
	void OnGUI() { draw(); }
}

public class ComponentTests
{
	/// <summary>
	/// Leaves only a camera tagged MainCamera, so a component can be tested alone, without the menu
	/// scene's objects.
	/// </summary>
	static void Empty()
	{
		Play.Fresh();
		Engine.Clear();
		Scenes.Cam("Main Camera", new Vector3(0, 0, -10), "MainCamera");
	}

	[Fact]
	public void ScreenFittingAndSpriteButtons()
	{
		Empty();
		// Screen is static and shared by all tests, so the finally block puts back 800 by 480;
		// tests run one at a time, so no other test sees 1280 by 720 in the meantime.
		Screen.width = 1280;
		Screen.height = 720;
		try
		{
			GameObject a = Scenes.Obj("a", new Vector3(2, 1, 0));
			a.AddComponent<MultiResGameObject>();
			GameObject b = Scenes.Obj("b", new Vector3(2, 1, 0));
			b.AddComponent<SpriteRenderer>();
			b.AddComponent<MultiresolutionObject>();
			Player.Frames(1);
			foreach (GameObject g in new[] { a, b })
			{
				// The expected values fit the ratio of the two aspect ratios: 1280/720 ≈ 1.7778
				// over 800/480 ≈ 1.6667 is about 1.0667. So scale x goes from 1 to 1.0667 and x =
				// 2 becomes 2.1333, while y = 1 is unchanged.
				Assert.Equal(1.0667f, g.transform.localScale.x, 3);
				Assert.Equal(2.1333f, g.transform.localPosition.x, 3);
				Assert.Equal(1, g.transform.localPosition.y);
			}
		}
		finally
		{
			Screen.width = 800;
			Screen.height = 480;
		}

		Play.Fresh();
		Button more = Play.Obj("MoreButton").GetComponent<Button>();
		// Input.Set takes y from the bottom, so this holds the button 72 pixels up the 480-high
		// screen. While it is held the sprite is texture2; letting go elsewhere puts texture1 back
		// without opening a link, which only the full click below does.
		Input.Set(new Vector3(664, 72, 0), true);
		Player.Frames(1);
		Assert.Same(more.texture2, more.GetComponent<SpriteRenderer>().sprite);
		Input.Set(new Vector3(10, 10, 0), false);
		Player.Frames(1);
		Assert.Same(more.texture1, more.GetComponent<SpriteRenderer>().sprite);
		Assert.False(Play.Logged("Open URL"));
		Player.Click(664, 408);
		Assert.True(Play.Logged("Open URL"));
	}

	[Fact]
	public void SmallComponents()
	{
		Empty();
		GameObject lamp = new GameObject("lamp");
		lamp.AddComponent<Light>();
		lamp.AddComponent<Lightcontrol>();
		// Intensity is checked after 100 frames and again after 1100 frames in all: 0.1 first, 0.9
		// later.
		Player.Frames(100);
		Assert.Equal(0.1f, lamp.GetComponent<Light>().intensity, 3);
		Player.Frames(1000);
		Assert.Equal(0.9f, lamp.GetComponent<Light>().intensity, 2);

		Pivotrotate pivot = new GameObject("pivot").AddComponent<Pivotrotate>();
		// Each call sets the pivot's yaw outright: 180, then 195, then 0 degrees.
		pivot.SetcameraFlag();
		Assert.Equal(180, pivot.transform.localRotation.eulerAngles.y, 1);
		pivot.SetCameraSlightRight();
		Assert.Equal(195, pivot.transform.localRotation.eulerAngles.y, 1);
		pivot.SetCameraFlagfront();
		Assert.Equal(0, pivot.transform.localRotation.eulerAngles.y, 1);

		GameObject cash = new GameObject("cash");
		cash.AddComponent<AudioSource>();
		MoneyMove money = cash.AddComponent<MoneyMove>();
		money.cashsound = Scenes.Clip("Sounds/coins_mixdown5");
		money.Soundplay();
		Assert.True(Play.Played(cash, "Sounds/coins_mixdown5"));
		money.Remove();
		Assert.False(cash.activeSelf);

		GameObject figure = new GameObject("figure");
		figure.AddComponent<SpriteRenderer>();
		figure.AddComponent<PassengerAnimatio>();
		Player.Wait(0.5f);
		Assert.Equal(0.5f, figure.GetComponent<Renderer>().material.color.a, 1);
		Player.Wait(0.5f);
		Assert.Equal(1, figure.GetComponent<Renderer>().material.color.a, 1);

		GameObject head = Scenes.Obj("head", new Vector3(0, 5, 0));
		// The eye is 5 up, on the head. The low wall is nearer at z 10 but sits at height 0, so a
		// level ray from the eye passes over it and must report the wall at z 12.
		RayCastMessage ray = Scenes.Obj("eye", new Vector3(0, 5, 0), head).AddComponent<RayCastMessage>();
		GameObject wall = Scenes.Box("wall", new Vector3(0, 5, 12), Vector3.one);
		Scenes.Box("low wall", new Vector3(0, 0, 10), Vector3.one);
		Player.Frames(1);
		Assert.Same(wall, ray.hit.collider.gameObject);

		GameObject car = Scenes.Obj("car", new Vector3(0, 20, 0));
		car.AddComponent<CollisionDetection>();
		Scenes.Box("body", new Vector3(0, 20, 0), Vector3.one, car, "Collider");
		// The post overlaps the car's child body by half a unit; the logged line names each
		// collider with its tag.
		Scenes.Box("post", new Vector3(0.5f, 20, 0), Vector3.one, null, "Respawn");
		Player.Frames(1);
		Assert.True(Play.Logged("body     Collider     post    Respawn"));

		// Two calls must give the same instance.
		Assert.Same(AppInstance.sharedInstance(), AppInstance.sharedInstance());
	}

	[Fact]
	public void DialogsRaiseTheirEvents()
	{
		Empty();
		DialogHost host = new GameObject("host").AddComponent<DialogHost>();
		string clicked = "";

		ConfirmationExitDialog exit = new ConfirmationExitDialog();
		exit.Exit_Button_Yes_OnClick += () => clicked += "exit-yes ";
		exit.Exit_Button_No_OnClick += () => clicked += "exit-no ";
		exit.Show();
		// Press reads a button's rect from what was drawn, so one frame must run after Show before
		// any Press.
		host.draw = exit.OnGUI;
		Player.Frames(1);
		Play.Press("GUISkins/Game Play/Button_Yes");
		Play.Press("GUISkins/Game Play/Button_No");

		ConfirmationRestartDialog restart = new ConfirmationRestartDialog();
		restart.Restart_Button_Yes_OnClick += () => clicked += "restart-yes ";
		restart.Restart_Button_No_OnClick += () => clicked += "restart-no ";
		restart.Show();
		host.draw = restart.OnGUI;
		Player.Frames(1);
		Play.Press("GUISkins/Game Play/Button_Yes");
		Play.Press("GUISkins/Game Play/Button_No");

		LevelLockedDialog locked = new LevelLockedDialog();
		locked.sound_click += () => clicked += "locked-ok ";
		locked.Show();
		host.draw = locked.OnGUI;
		Player.Frames(1);
		Play.Press("GUISkins/Selection Screens/Button_Ok");
		// OK hides the locked dialog as well as raising sound_click.
		Assert.False(locked.isShown);

		GameOverDialog over = new GameOverDialog();
		over.Button_Restart_OnClick += () => clicked += "over-restart ";
		over.Button_MainMenu_OnClick += () => clicked += "over-menu ";
		over.Leader_board += () => clicked += "over-leaderboard";
		over.Show(2);
		host.draw = over.OnGUI;
		Player.Frames(1);
		// Show(2) is expected to pick the time-up dialog, centred on 800 by 480: (800 − 400) / 2 =
		// 200 and (480 − 240) / 2 = 120.
		Assert.Equal(new Rect(200, 120, 400, 240), Play.Gui("Game Over/timeup dialog").rect);
		Play.Press("GUISkins/Game Play/Button_Restart");
		Play.Press("GUISkins/Game Play/Button_Menu");
		Play.Press("GUISkins/Game Play/LeaderBoard");

		// Checks that every button raised its event exactly once, and in the order pressed.
		Assert.Equal("exit-yes exit-no restart-yes restart-no locked-ok over-restart over-menu over-leaderboard", clicked);
	}
}
