// Test helpers: a fresh game from its start, loading a scene, and reading what the player sees.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	/// <summary>A fresh start at the main menu, past the promo image unless asked for.</summary>
	public static void Fresh(bool promo = false)
	{
		PlayerPrefs.DeleteAll();
		Detection.starttime = false;
		Destination.startime = false;
		if (!promo)
			PlayerPrefs.SetInt("gameimage", 1);
		Scenes.Start();
	}

	public static void Load(int level)
	{
		Application.LoadLevel(level);
		Player.Frames(2);
	}

	/// <summary>A level with the given car, from a fresh start.</summary>
	public static void Level(int level, string car = "taxi1", int engine = 45, int maxEarning = 0)
	{
		Fresh();
		PlayerPrefs.SetString("selected_car", car);
		PlayerPrefs.SetInt("engine", engine);
		PlayerPrefs.SetInt("steer", 20);
		PlayerPrefs.SetInt("MaxEarning", maxEarning);
		PlayerPrefs.SetInt("Mode", 0);
		Load(level);
	}

	public static GameObject Obj(string name) { return Engine.objects.FirstOrDefault(g => g.name == name); }

	public static Drawn Gui(string texture) { return Engine.drawn.LastOrDefault(d => d.texture == texture); }

	public static string[] Labels() { return Engine.drawn.Where(d => d.kind == "label").Select(d => d.text).ToArray(); }

	public static void Press(string texture)
	{
		Rect r = Gui(texture).rect;
		Player.Click(r.x + r.width / 2, r.y + r.height / 2);
	}

	public static bool Logged(string text) { return Engine.log.Any(l => l.Contains(text)); }

	public static bool Played(GameObject g, string clip) { return g.GetComponent<AudioSource>().played.Any(c => c != null && c.name == clip); }

	/// <summary>One leg of the road, 18 units: 3 s of race pedal, then 1 s of brake.</summary>
	public static void DriveLeg()
	{
		Player.Hold(730, 395, 3);
		Player.Hold(610, 415, 1);
	}
}
