// The levels, driven through GamePlayScript, the car's scripts and the HUD.
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests
{
	/// <summary>
	/// Cars are looked up by name; taxi1 is the car Play.Level picks by default.
	/// </summary>
	static GameObject Car(string name = "taxi1") { return Play.Obj(name); }

	[Fact]
	public void LevelStartsWithTheSelectedCarAndItsHud()
	{
		// Only the chosen car may carry the Cars tag. The HUD starts at "0", "5" and a timer of
		// "0/400" that counts whole seconds, so 3.1 s later it reads "3/400".
		Play.Level(4, "taxi2");
		Assert.Equal(new[] { "taxi2" }, GameObject.FindGameObjectsWithTag("Cars").Select(c => c.name));
		Assert.Equal(new[] { "0", "5", "0/400" }, Play.Labels());
		Player.Wait(3.1f);
		Assert.Contains("3/400", Play.Labels());
		// MaxEarning picks the level's rules: level 5 with 2 shows "10" and "0/800", and level 6
		// with 1 shows a limit of 90.
		Play.Level(5, maxEarning: 2);
		Assert.Equal(new[] { "0", "10", "0/800" }, Play.Labels());
		Play.Level(6, maxEarning: 1);
		Assert.Contains("0/90", Play.Labels());
	}

	[Fact]
	public void PedalsAndSteeringDriveTheCar()
	{
		Play.Level(4);
		CarController car = Car().GetComponent<CarController>();
		// (730, 395) is the race pedal and (610, 415) the brake, as in Play.DriveLeg. Four seconds
		// of race pedal carry the car past z 20, and half a second of brake takes off more than 3
		// of its speed.
		Player.Hold(730, 395, 4);
		float fast = car.speed;
		Assert.True(car.transform.position.z > 20);
		Player.Hold(610, 415, 0.5f);
		Assert.True(car.speed < fast - 3);
		Player.Hold(730, 395, 1);
		// Holding (165, 385) while moving is expected to swing the car's nose toward +x.
		Player.Hold(165, 385, 1);
		Assert.True(car.transform.TransformDirection(Vector3.forward).x > 0.01f);

		Play.Level(4);
		// With steering set to 1 the car follows the tilt instead, so a tilt of −0.8 turns it
		// toward −x.
		PlayerPrefs.SetInt("steering", 1);
		Player.Tilt(-0.8f);
		Player.Hold(730, 395, 2);
		Assert.True(Car().transform.TransformDirection(Vector3.forward).x < -0.01f);
	}

	[Fact]
	public void PauseStopsTimerAndCarUntilResumed()
	{
		Play.Level(4);
		Player.Wait(2);
		// (750, 50) is the pause button. While paused the timer stays at "2/400" and the race
		// pedal leaves the car at z 0.
		Player.Click(750, 50);
		Assert.True(Play.Obj("PausePanel").activeSelf);
		Player.Hold(730, 395, 2);
		Assert.Contains("2/400", Play.Labels());
		Assert.Equal(0, Car().transform.position.z, 2);
		// (400, 160) resumes, and the timer runs on from 2. Escape also pauses, which sets the
		// static isGamePaused.
		Player.Click(400, 160);
		Assert.False(Play.Obj("PausePanel").activeSelf);
		Player.Wait(1);
		Assert.Contains("3/400", Play.Labels());
		Player.Key("Escape");
		Assert.True(GamePlayScript.isGamePaused);
		Assert.True(Play.Obj("PausePanel").activeSelf);
	}

	[Fact]
	public void ExitToMenuAsksFirst()
	{
		Play.Level(4);
		Player.Click(750, 50);
		// From the pause panel, (400, 230) asks before leaving. No must bring the panel back; Yes
		// sets rateus to 1 and loads scene 1, the menu.
		Player.Click(400, 230);
		Assert.NotNull(Play.Gui("Dialogs/Dialog_Exit"));
		Assert.False(Play.Obj("PausePanel").activeSelf);
		Play.Press("GUISkins/Game Play/Button_No");
		Assert.Null(Play.Gui("Dialogs/Dialog_Exit"));
		Assert.True(Play.Obj("PausePanel").activeSelf);
		Player.Click(400, 230);
		Play.Press("GUISkins/Game Play/Button_Yes");
		Assert.Equal(1, PlayerPrefs.GetInt("rateus"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void RestartReloadsTheLevel()
	{
		Play.Level(4);
		Player.Wait(3);
		Player.Click(750, 50);
		// (400, 400) restarts: the log shows level 4 loaded twice, and both the pause flag and the
		// level time start over.
		Player.Click(400, 400);
		Assert.Equal(2, Engine.log.Count(l => l.StartsWith("Level loaded: 4")));
		Assert.False(GamePlayScript.isGamePaused);
		Assert.True(Time.timeSinceLevelLoad < 0.1f);
	}

	static void PickUp()
	{
		// One leg, then 16 s stopped, which is long enough for a pickup: the tests below see the
		// click sound by 11.5 s and the stop gone by 16.5 s.
		Play.DriveLeg();
		Player.Wait(16);
	}

	[Fact]
	public void StoppingOverAPassengerPicksItUp()
	{
		Play.Level(4);
		Play.DriveLeg();
		// Stopping over the stop shows the loading2 bar.
		Assert.NotNull(Play.Gui("GamePlay/loading2"));
		Player.Wait(11.5f);
		Assert.True(Play.Played(Car(), "Sounds/click"));
		// The passenger figure is the stop's first child; PassengerDirection is enabled on it and
		// it plays its walk animation.
		Transform figure = Play.Obj("stop0").transform.GetChild(0);
		Assert.True(figure.GetComponent<PassengerDirection>().enabled);
		Assert.Equal("walk", figure.GetComponent<UnityEngine.Animation>().playing);
		Player.Wait(5);
		Assert.False(Play.Obj("stop0").activeSelf);
		Assert.True(Play.Obj("end0").activeSelf);

		// A brief stop over a passenger, then on over the road: the next stop's bar starts full.
		Play.Level(4);
		// Each leg ends in only a 1 s brake, so no pickup completes between the legs.
		Play.DriveLeg();
		Play.DriveLeg();
		Play.DriveLeg();
		Assert.True(Play.Gui("GamePlay/loading2").rect.width > 100);
	}

	[Fact]
	public void StoppingOverTheDestinationPaysTheFare()
	{
		Play.Level(4);
		PickUp();
		Play.DriveLeg();
		// The destination takes about as long as a pickup: the figure appears by 11 s and the fare
		// is paid by 15 s.
		Player.Wait(11);
		Transform figure = Play.Obj("end0").transform.GetChild(0);
		Assert.True(figure.gameObject.activeSelf);
		Assert.True(figure.GetComponent<passengerArrivedirection>().enabled);
		Player.Wait(4);
		// One fare in level 4 is worth 10 rupees and takes passengers from 5 to 4.
		Assert.Equal(10, PlayerPrefs.GetInt("rupees"));
		Assert.Equal(4, PlayerPrefs.GetInt("passengers"));
		Assert.Equal(1, PlayerPrefs.GetInt("RemainingCustomer"));
		Assert.False(Play.Obj("end0").activeSelf);
		// The next ride waits for the full bar at both of its stops again.
		Play.DriveLeg();
		Assert.NotNull(Play.Gui("GamePlay/loading2"));
		Player.Wait(16);
		Play.DriveLeg();
		Assert.NotNull(Play.Gui("GamePlay/loading2"));
		Player.Wait(15);
		Assert.Equal(20, PlayerPrefs.GetInt("rupees"));

		// In level 6 a fare pays 15. The legs and waits add up to 4 + 16 + 4 + 15 = 39 s, yet the
		// timer's count is expected to be below 3 after the fare.
		Play.Level(6, maxEarning: 1);
		PickUp();
		Play.DriveLeg();
		Player.Wait(15);
		Assert.Equal(15, PlayerPrefs.GetInt("rupees"));
		Assert.Contains(Play.Labels(), l => l.EndsWith("/90") && int.Parse(l.Split('/')[0]) < 3);
	}

	[Fact]
	public void LastDropOffCompletesTheLevel()
	{
		Play.Level(4);
		// With one passenger left, this drop-off ends the level: levels goes to 1, mode 1 marks it
		// complete, NextLevel keeps 4 for a restart, and scene 7 shows the result.
		PlayerPrefs.SetInt("passengers", 1);
		PickUp();
		Play.DriveLeg();
		Player.Wait(16);
		Assert.Equal(1, PlayerPrefs.GetInt("levels"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelcompleteMode"));
		Assert.Equal(4, PlayerPrefs.GetInt("NextLevel"));
		Assert.Matches("^[0-9]+ sec$", PlayerPrefs.GetString("time"));
		Assert.Equal(7, Application.loadedLevel);
	}

	[Fact]
	public void TimeUpEndsTheLevel()
	{
		Play.Level(6, maxEarning: 1);
		// The limit of 90 is not yet reached at 89 s. By 91 s, mode 3 is stored and scene 7 shows
		// the time-up dialog.
		Player.Wait(89);
		Assert.Equal(6, Application.loadedLevel);
		Player.Wait(2);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelcompleteMode"));
		Assert.Equal(7, Application.loadedLevel);
		Assert.NotNull(Play.Gui("Game Over/timeup dialog"));
	}

	[Fact]
	public void GameOverShowsTheScoreAndItsButtons()
	{
		Play.Fresh();
		// These prefs stand in for what a completed level leaves for scene 7; its labels show
		// remaining customers, time and rupees, in that order.
		PlayerPrefs.SetInt("LevelcompleteMode", 1);
		PlayerPrefs.SetInt("RemainingCustomer", 3);
		PlayerPrefs.SetString("time", "42 sec");
		PlayerPrefs.SetInt("rupees", 30);
		PlayerPrefs.SetInt("NextLevel", 5);
		Play.Load(7);
		Assert.Equal(new Rect(200, 120, 400, 240), Play.Gui("Game Over/gamecomplete dialog").rect);
		Assert.Equal(new[] { "3", "42 sec", "30" }, Play.Labels());
		Play.Press("GUISkins/Game Play/LeaderBoard");
		Assert.True(Play.Logged("Social: leaderboard shown"));
		Play.Press("GUISkins/Game Play/Button_Restart");
		// Restart loads NextLevel, here 5, and Menu loads scene 1.
		Assert.Equal(5, Application.loadedLevel);
		Play.Load(7);
		Play.Press("GUISkins/Game Play/Button_Menu");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void CameraButtonsChangeTheView()
	{
		Play.Level(4);
		SmoothFollow follow = Play.Obj("Main Camera").GetComponent<SmoothFollow>();
		GameObject inside = Play.Obj("InsideCamera"), outside = Play.Obj("OutsideCamera");
		// (39, 39) steps through the outside views: a distance of 5.1 on the first touch, a pivot
		// yaw of 22 degrees on the third, and distance 3 with height 1 on the sixth.
		Player.Touch(39, 39);
		Assert.Equal(5.1f, follow.distance);
		Player.Touch(39, 39);
		Player.Touch(39, 39);
		Assert.Equal(22, Play.Obj("pivot").transform.localRotation.eulerAngles.y, 1);
		Player.Touch(39, 39);
		Player.Touch(39, 39);
		Player.Touch(39, 39);
		Assert.Equal(3, follow.distance);
		Assert.Equal(1, follow.height);
		Assert.False(inside.activeSelf);

		Play.Level(4);
		inside = Play.Obj("InsideCamera");
		outside = Play.Obj("OutsideCamera");
		// (39, 109) flips between the inside and outside cameras; the first touch already lands on
		// the outside one.
		Player.Touch(39, 109);
		Assert.False(inside.activeSelf);
		Assert.True(outside.activeSelf);
		Player.Touch(39, 109);
		Assert.True(inside.activeSelf);
		Assert.False(outside.activeSelf);
	}

	[Fact]
	public void TrafficDrivesUntilBlockedByThePlayer()
	{
		Play.Level(4);
		// The first traffic car has spawned by 8.2 s and moves more than 5 units in the next 2 s.
		Player.Wait(8.2f);
		GameObject traffic = Play.Obj("TrafficCar(Clone)");
		float z = traffic.transform.position.z;
		Player.Wait(2);
		Assert.True(traffic.transform.position.z > z + 5);
		Player.Wait(20);
		// It ends up held at z −10, behind the player's car at z 0. Only one clone exists, so
		// spawning stayed halted.
		Assert.Equal(-10, traffic.transform.position.z, 0);
		Assert.Single(Engine.objects, g => g.name == "TrafficCar(Clone)");
		// Turning the car round points it at a box tagged destroy, 8 units behind it, which
		// removes the car within two frames.
		Scenes.Box("Block", traffic.transform.position + new Vector3(0, 0, -8), Vector3.one, null, "destroy");
		traffic.transform.Rotate(0, 180, 0);
		Player.Frames(2);
		Assert.DoesNotContain(traffic, Engine.objects);
	}

	[Fact]
	public void CoinIsGrabbedOrExpires()
	{
		Play.Fresh();
		Engine.Clear();
		GameObject coins = new GameObject("Coins");
		coins.AddComponent<UnityEngine.Animation>();
		CoinScript coin = Scenes.Box("Coin", new Vector3(0, 0, 5), Vector3.one, coins).AddComponent<CoinScript>();
		// The coin is a trigger. The car starts apart from it and is moved into it one frame
		// later, so the touch happens on a frame of its own.
		coin.GetComponent<BoxCollider>().isTrigger = true;
		int ticks = 0;
		coin.Coin_Tick += q => ticks += q;
		GameObject car = Scenes.Box("Car", Vector3.zero, Vector3.one);
		Player.Frames(1);
		car.transform.position = new Vector3(0, 0, 4.5f);
		Player.Frames(1);
		// One grab raises Coin_Tick once with 1, plays the parent's animation and plays the grab
		// sound.
		Assert.Equal(1, ticks);
		Assert.Equal("CoinCollisionAnimation", coins.GetComponent<UnityEngine.Animation>().playing);
		Assert.True(Play.Played(coin.gameObject, "Sounds/CoinGrab"));
		// The coin then shrinks below 0.6 within 50 frames and is deactivated within 120.
		Player.Frames(50);
		Assert.True(coin.transform.localScale.x < 0.6f);
		Player.Frames(70);
		Assert.False(coin.gameObject.activeSelf);

		GameObject parent = new GameObject("Coins2");
		CoinScript idle = Scenes.Box("Coin2", new Vector3(10, 0, 5), Vector3.one, parent).AddComponent<CoinScript>();
		Timer timer = new GameObject("CoinTimer").AddComponent<Timer>();
		// With a duration of 1, the idle coin's parent is still active at 0.9 s and gone by 1.1 s.
		timer.duration = 1;
		Player.Frames(1);
		idle.SetTimer(timer);
		Player.Wait(0.9f);
		Assert.True(parent.activeSelf);
		Player.Wait(0.2f);
		Assert.True(idle.isDestroyMe);
		Assert.False(parent.activeSelf);
	}
}
