// The host's part: builds in code each scene that the game loads, as a scene file would hold it,
// with the objects, colliders, cameras and Inspector values that the scripts look up.
using UnityEngine;

/// <summary>
/// Builds each scene in code and registers Build as the scene loader. Obj and Box put every
/// object's position in world space, because the position is set after the parent. The Gameplay
/// level objects are built inactive where the scripts are expected to reveal them later.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Indexed by level number, so entry 0 is empty and Names[1] is "MainMenu"; Program prints
	/// Names[Application.loadedLevel], so a level of 8 or more would go past the end.
	/// </summary>
	public static readonly string[] Names = { "", "MainMenu", "Car Selection Scene", "LevelSelection", "FivePassengers", "TenPassengers", "MaxEarning", "GameOver" };

	/// <summary>Empties the scene and the engine, sets the loader, and loads scene 1.</summary>
	public static void Start()
	{
		Engine.Clear();
		// The loader and the names are set before LoadLevel(1) so that the first load can already
		// use them.
		Engine.sceneLoader = Build;
		Engine.levelNames = Names;
		Application.LoadLevel(1);
		// Two frames of 1/30 s run before Main prints its first report.
		Player.Frames(2);
	}

	static void Build(int level)
	{
		// Levels 4 and 6 build the same five-passenger road and level 5 a ten-passenger one; level
		// 7 holds only the game-over script, and any other number builds nothing.
		switch (level)
		{
			case 1: MainMenu(); break;
			case 2: CarSelection(); break;
			case 3: LevelSelection(); break;
			case 4: Gameplay(5); break;
			case 5: Gameplay(10); break;
			case 6: Gameplay(5); break;
			case 7: new GameObject("GameOver").AddComponent<GameOverSceneScript>(); break;
		}
	}

	/// <summary>
	/// The parent is set before the position, so position is the world point even for children; a
	/// child of a parent at (0, 0, 36) given (0, 0, 36) sits at world z 36, not 72.
	/// </summary>
	public static GameObject Obj(string name, Vector3 position, GameObject parent = null, string tag = "Untagged")
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.position = position;
		return g;
	}

	public static GameObject Box(string name, Vector3 position, Vector3 size, GameObject parent = null, string tag = "Untagged")
	{
		GameObject g = Obj(name, position, parent, tag);
		// Size is in the object's local units, centred on it, so a size of (4, 3, 1) at x -5 spans
		// x -7 to -3.
		g.AddComponent<BoxCollider>().size = size;
		return g;
	}

	static Texture2D Tex(string name, int width, int height) { return new Texture2D(width, height) { name = name }; }

	static GUISkin Skin(string name, int width, int height) { return new GUISkin(Tex(name, width, height)); }

	/// <summary>
	/// The rectangle covers the whole blank texture and the pivot is its centre.
	/// </summary>
	static Sprite Sprite(string name, int width, int height) { return UnityEngine.Sprite.Create(Tex(name, width, height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f)); }

	/// <summary>
	/// Resources.Load gives null when no asset is found at the path, and the cast passes that null
	/// on.
	/// </summary>
	public static AudioClip Clip(string path) { return (AudioClip)Resources.Load(path, typeof(AudioClip)); }

	public static Camera Cam(string name, Vector3 position, string tag = "Untagged")
	{
		return Obj(name, position, null, tag).AddComponent<Camera>();
	}

	static GameObject SpriteObj(string name, Vector3 position, int width, int height, GameObject parent = null)
	{
		GameObject g = Obj(name, position, parent);
		g.AddComponent<SpriteRenderer>().sprite = Sprite(name, width, height);
		return g;
	}

	static Button SpriteButton(string name, Vector3 position, GameObject parent)
	{
		// texture1 is the sprite the renderer shows; texture2 is a separate "_pressed" sprite of
		// the same 160 by 60 size.
		Button b = SpriteObj(name, position, 160, 60, parent).AddComponent<Button>();
		b.texture1 = b.GetComponent<SpriteRenderer>().sprite;
		b.texture2 = Sprite(name + "_pressed", 160, 60);
		return b;
	}

	// The main camera sees world x and y at 48 pixels a unit, with (0, 0) at the screen's centre.
	static void MainMenu()
	{
		Cam("Main Camera", new Vector3(0, 0, -10), "MainCamera");
		MainMenuSceneScript menu = Obj("MainMenu", Vector3.zero).AddComponent<MainMenuSceneScript>();
		GameObject buttons = Obj("Buttons", Vector3.zero);
		// At 48 pixels a unit, PlayButton's centre is 144 pixels below the screen's centre, and
		// settings sits 312 pixels left of it and 168 above.
		SpriteButton("PlayButton", new Vector3(0, -3, 0), buttons);
		SpriteButton("MoreButton", new Vector3(5.5f, -3.5f, 0), buttons);
		menu.settings = Box("settings", new Vector3(-6.5f, 3.5f, 0), new Vector3(1.5f, 1.5f, 1), buttons);
		menu.MusicButton = Box("MusicButton", new Vector3(-6.5f, 1.5f, 0), new Vector3(1.5f, 1.5f, 1), buttons);
		// The chained assignment gives the renderer and OffImage the same "music_on" sprite;
		// OnImage holds "music_off".
		menu.OffImage = menu.MusicButton.AddComponent<SpriteRenderer>().sprite = Sprite("music_on", 70, 70);
		menu.OnImage = Sprite("music_off", 70, 70);
		menu.drivingstyle = Obj("drivingstyle", new Vector3(0, 1, 0));
		// steering is a child of drivingstyle, so deactivating drivingstyle hides it too, and
		// Program.Look skips it because it checks activeInHierarchy.
		menu.steering = Box("steering", new Vector3(0, 1, 0), new Vector3(3, 1.5f, 1), menu.drivingstyle);
		// The renderer starts with no sprite; Steeringmode and tiltMode are the two candidates for
		// it.
		menu.steering.AddComponent<SpriteRenderer>();
		menu.Steeringmode = Sprite("steering_wheel_mode", 140, 70);
		menu.tiltMode = Sprite("tilt_mode", 140, 70);
		menu.drivingstyle.SetActive(false);
		menu.ExitConfirmation = Obj("ExitConfirmation", Vector3.zero);
		// yes and no are children of ExitConfirmation, so they are inactive with it.
		menu.yes = Box("yes", new Vector3(-2, 0, 0), new Vector3(2, 1, 1), menu.ExitConfirmation);
		menu.no = Box("no", new Vector3(2, 0, 0), new Vector3(2, 1, 1), menu.ExitConfirmation);
		menu.ExitConfirmation.SetActive(false);
		menu.loading = Obj("loading", Vector3.zero);
		menu.loading.SetActive(false);
		menu.sound_touch = Clip("Sounds/click");
		menu.Menubackground = Clip("Sounds/car1");

		MainMenuScript promo = Obj("Promo", Vector3.zero).AddComponent<MainMenuScript>();
		// The HUD camera stands 100 units right of the main one, so the promo image is framed by
		// it rather than by the main camera.
		promo.HudCamera = Cam("HudCamera", new Vector3(100, 0, -10));
		promo.gameimmage = Box("gameimmage", new Vector3(100, 15, 0), new Vector3(6, 4, 1));
		// The image's half-size is 3 by 2, so cross sits half a unit beyond its top-right corner
		// and one unit nearer the cameras at z -10.
		promo.cross = Box("cross", new Vector3(103.5f, 17.5f, -1), new Vector3(1, 1, 1), promo.gameimmage);
		// menu and promo share the same Buttons parent.
		promo.buttons = buttons;
	}

	static void CarSelection()
	{
		Cam("Main Camera", new Vector3(0, 0, -10), "MainCamera");
		Obj("Timer", Vector3.zero).AddComponent<Timer>();
		GameObject g = Obj("CarSelection", Vector3.zero);
		g.AddComponent<AudioSource>();
		CarSelectionSceneScript s = g.AddComponent<CarSelectionSceneScript>();
		s.skin_button_next = Skin("next", 80, 60);
		s.skin_button_prev = Skin("prev", 80, 60);
		s.skin_button_back = Skin("back", 100, 40);
		s.skin_button_play = Skin("play", 140, 40);
		s.bar_steering = Tex("bar", 200, 20);
		s.texture_lock = Tex("lock", 60, 60);
		s.cars = new GameObject[4];
		for (int i = 0; i < 4; i++)
			s.cars[i] = Obj("taxi" + (i + 1), Vector3.zero);
		s.sound_touch = Clip("Sounds/click");
	}

	static void LevelSelection()
	{
		Cam("Main Camera", new Vector3(0, 0, -10), "MainCamera");
		GameObject g = Obj("LevelSelection", Vector3.zero);
		g.AddComponent<AudioSource>();
		LevelSelectionSceneScript s = g.AddComponent<LevelSelectionSceneScript>();
		s.FivePassenger = Box("FivePassenger", new Vector3(-5, 0, 0), new Vector3(4, 3, 1));
		s.tenpassenger = Box("tenpassenger", new Vector3(0, 0, 0), new Vector3(4, 3, 1));
		s.MaxEarnig = Box("MaxEarnig", new Vector3(5, 0, 0), new Vector3(4, 3, 1));
		s.backButton = Box("backButton", new Vector3(-7, 4, 0), new Vector3(1.5f, 1, 1));
		// The message lies at z -1 and its OkButton at -2, both nearer the camera than the level
		// boxes at z 0 that the 8 by 5 message overlaps.
		s.LevelLockedMessage = Box("LevelLockedMessage", new Vector3(0, 0, -1), new Vector3(8, 5, 1));
		s.OkButton = Box("OkButton", new Vector3(0, -2, -2), new Vector3(2, 1, 1), s.LevelLockedMessage);
		s.LevelLockedMessage.SetActive(false);
		s.loading = Obj("loading", Vector3.zero);
		s.loading.SetActive(false);
		s.sound_touch = Clip("Sounds/click");
	}

	// A straight road along z: the cars start at z 0 and meet each passenger stop (z 18, 54, ...)
	// and then its destination (z 36, 72, ...), 18 apart: about 3 s of race pedal and 1 s of brake.
	// The HUD camera "hcamera" stands apart at x 1000.
	static void Gameplay(int passengers)
	{
		// The ground spans z -50 to 550 with its top at y 0; RoadEnd, tagged "destroy", crosses
		// the road at z 540.
		Box("Ground", new Vector3(0, -0.5f, 250), new Vector3(40, 1, 600));
		Box("RoadEnd", new Vector3(0, 0.7f, 540), new Vector3(10, 2, 1), null, "destroy");

		GameObject[] stops = new GameObject[passengers], ends = new GameObject[passengers];
		for (int i = 0; i < passengers; i++)
		{
			// For ten passengers the last stop is at z 18 + 36 × 9 = 342 and its end at 360, both
			// short of RoadEnd.
			stops[i] = Box("stop" + i, new Vector3(0, 0.05f, 18 + 36 * i), new Vector3(4, 0.1f, 8));
			ends[i] = Box("end" + i, new Vector3(0, 0.05f, 36 + 36 * i), new Vector3(4, 0.1f, 8));
			// The target stands 6 units to the side of each end, and the arrived passengers walk
			// to it.
			GameObject target = Obj("end" + i + "_target", new Vector3(6, 0.2f, 36 + 36 * i));
			for (int f = 0; f < 5; f++)
			{
				GameObject waiting = Obj("passenger", new Vector3(3 + f * 0.4f, 0.5f, 17 + 36 * i), stops[i]);
				waiting.AddComponent<UnityEngine.Animation>();
				PassengerDirection walk = waiting.AddComponent<PassengerDirection>();
				// Even f picks door1 and odd f picks door2, so three of the five go to door1 and
				// two to door2.
				walk.tg = f % 2 == 0 ? PassengerDirection.Targets.door1 : PassengerDirection.Targets.door2;
				walk.enabled = false;
				GameObject leaving = Obj("arrived", new Vector3(1.5f, 0.2f, 35 + f * 0.4f + 36 * i), ends[i]);
				leaving.AddComponent<UnityEngine.Animation>();
				passengerArrivedirection arrive = leaving.AddComponent<passengerArrivedirection>();
				arrive.Target = target.transform;
				arrive.enabled = false;
				// The arrived passengers are inactive, and their end is deactivated below, so both
				// must be activated before they show.
				leaving.SetActive(false);
			}
			ends[i].SetActive(false);
		}

		Camera inside = Cam("InsideCamera", new Vector3(0, 500, 0), "InsideCam");
		Camera outside = Cam("OutsideCamera", new Vector3(0, 600, 0));
		outside.gameObject.SetActive(false);
		GameObject money = Obj("MoneyIndication", Vector3.zero);
		money.AddComponent<AudioSource>();
		money.AddComponent<MoneyMove>().cashsound = Clip("Sounds/coins_mixdown5");
		money.SetActive(false);

		// Gives "taxi1" when the preference is unset.
		string selected = PlayerPrefs.GetString("selected_car", "taxi1");
		GameObject follow = null;
		for (int i = 1; i <= 4; i++)
		{
			// All four cars are built at the same point with the same components and share the
			// same stops and ends arrays.
			GameObject car = Obj("taxi" + i, new Vector3(0, 0.7f, 0), null, "Cars");
			Box("Collider", car.transform.position, new Vector3(2, 1, 4), car, "Collider");
			// door1 is on the +x side and door2 on the -x side, 1.2 units from the car's centre.
			Obj("door1", new Vector3(1.2f, 0.7f, 0), car);
			Obj("door2", new Vector3(-1.2f, 0.7f, 0), car);
			Obj("pivot", new Vector3(0, 0.7f, 0), car, "pivot");
			car.AddComponent<AudioSource>().clip = Clip("Sounds/car1");
			Detection pick = car.AddComponent<Detection>();
			pick.Passengers = stops;
			pick.doorOpenSound = Clip("Sounds/click");
			pick.InsideCamera = inside;
			pick.OutsideCamera = outside;
			Destination drop = car.AddComponent<Destination>();
			drop.Endingpoints = ends;
			drop.totalpassengers = passengers;
			drop.MoneyIndication = money;
			drop.DoorOpen = Clip("Sounds/click");
			drop.InsideCamera = inside;
			drop.OutsideCamera = outside;
			car.AddComponent<Rotation>();
			car.AddComponent<CarController>();
			car.AddComponent<CollisionDetection>();
			// taxi1 is taken first, and only a car whose name matches replaces it: with "taxi3",
			// follow becomes taxi1 and then taxi3; with an unknown name it stays taxi1.
			if (car.name == selected || follow == null)
				follow = car;
		}

		Camera main = Cam("Main Camera", new Vector3(0, 4, -6), "MainCamera");
		SmoothFollow smooth = main.gameObject.AddComponent<SmoothFollow>();
		// With the car at (0, 0.7, 0) facing +z, the camera goes to (0, 3.7, -6) in LateUpdate.
		smooth.target = follow.transform;
		smooth.distance = 6;
		smooth.height = 3;
		GameObject traffic = Box("TrafficCar", new Vector3(0, 0.7f, -30), new Vector3(2, 1, 4));
		traffic.AddComponent<Movement>();
		// The template stays inactive; Taffic activates each copy it makes, the first 8 s after it
		// starts.
		traffic.SetActive(false);
		Taffic spawner = main.gameObject.AddComponent<Taffic>();
		spawner.trafficCar = traffic;
		spawner.spawnPoint = Obj("TrafficSpawn", new Vector3(0, 0.7f, -30)).transform;
		spawner.spawnDelay = 8;

		// The pause panel rides in front of the main camera, so it keeps its place on the screen.
		GameObject gameplay = Obj("Gameplay", Vector3.zero);
		GamePlayScript play = gameplay.AddComponent<GamePlayScript>();
		play.pausedalog = Obj("PausePanel", main.transform.position, main.gameObject);
		// 5 units ahead along the camera's own z, set after parenting so that it is relative to
		// the camera.
		play.pausedalog.transform.localPosition = new Vector3(0, 0, 5);
		play.resume = PanelButton("resume", 1.67f, play.pausedalog);
		play.mainmenu = PanelButton("mainmenu", 0.21f, play.pausedalog);
		play.restart = PanelButton("restart", -3.33f, play.pausedalog);
		play.pausedalog.SetActive(false);
		play.loading = Obj("loading", Vector3.zero);
		play.loading.SetActive(false);

		// Licence, Ok and the two camera buttons sit around x 1000, where only this camera sees
		// them.
		Camera hcamera = Cam("hcamera", new Vector3(1000, 0, -10));
		play.hcamera = hcamera;
		play.Licence = Obj("Licence", new Vector3(1000, 0, 0));
		play.Ok = Box("Ok", new Vector3(1000, -1, 0), new Vector3(2, 1, 1), play.Licence);
		play.Licence.SetActive(false);
		GameObject cameraButton = Box("CameraButton", new Vector3(1000 - 7.5f, 4.17f, 0), new Vector3(1, 1, 1));
		GameObject switchButton = Box("camerswitch", new Vector3(1000 - 7.5f, 2.71f, 0), new Vector3(1, 1, 1));
		GameObject views = Obj("CameraViews", Vector3.zero);
		// Both switch scripts sit on one object and share the inside, outside and h cameras built
		// above.
		Camerswitch cycle = views.AddComponent<Camerswitch>();
		cycle.InsideCamera = inside;
		cycle.Hcamera = hcamera;
		cycle.CameraButton = cameraButton;
		CameraSwitch toggle = views.AddComponent<CameraSwitch>();
		toggle.outsidecamera = outside;
		toggle.hcamera = hcamera;
	}

	static GameObject PanelButton(string name, float y, GameObject panel)
	{
		GameObject g = SpriteObj(name, Vector3.zero, 160, 50, panel);
		// Set after parenting, so y is relative to the panel: resume 1.67, mainmenu 0.21, restart
		// -3.33.
		g.transform.localPosition = new Vector3(0, y, 0);
		Dailogesbutton b = g.AddComponent<Dailogesbutton>();
		b.texture1 = g.GetComponent<SpriteRenderer>().sprite;
		b.texture2 = Sprite(name + "_pressed", 160, 50);
		return g;
	}
}
