// The program's start, the host's part: plays the game from typed commands, one a line, and
// prints after each what the game logged and what the GUI drew in the last frame.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	const string Help = "commands: click X Y | hold X Y SECONDS | touch X Y | key NAME | tilt X | wait SECONDS | look | quit";

	public static void Main()
	{
		Scenes.Start();
		Console.WriteLine(Help);
		int logged = 0;
		Report(ref logged);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0)
				continue;
			Console.WriteLine("> " + line.Trim());
			try
			{
				if (!Run(w))
					break;
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine(Help);
				continue;
			}
			Report(ref logged);
		}
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static bool Run(string[] w)
	{
		switch (w[0])
		{
			case "click": Player.Click(F(w[1]), F(w[2])); break;
			case "hold": Player.Hold(F(w[1]), F(w[2]), F(w[3])); break;
			case "touch": Player.Touch(F(w[1]), F(w[2])); break;
			case "key": Player.Key(w[1]); break;
			case "tilt": Player.Tilt(F(w[1])); break;
			case "wait": Player.Wait(F(w[1])); break;
			case "look": Look(); break;
			case "quit": return false;
			default: throw new FormatException();
		}
		return true;
	}

	static void Report(ref int logged)
	{
		foreach (string l in Engine.log.Skip(logged))
			Console.WriteLine("  log: " + l);
		logged = Engine.log.Count;
		Console.WriteLine("  scene " + Application.loadedLevel + " " + Scenes.Names[Application.loadedLevel] + ", t " + Time.timeSinceLevelLoad.ToString("0.0", CultureInfo.InvariantCulture) + " s");
		foreach (Drawn d in Engine.drawn)
			Console.WriteLine("  gui: " + d);
	}

	/// <summary>The active objects that have a collider or a sprite, with the screen point of the camera that
	/// sees them (a HUD camera where one does, else the main camera) and the sprite shown; then the active cameras.</summary>
	static void Look()
	{
		foreach (GameObject g in Engine.objects.Where(g => g.activeInHierarchy && (g.GetComponent<Collider>() != null || g.GetComponent<SpriteRenderer>() != null)))
		{
			Camera cam = Camera.allCameras.Where(c => c != Camera.main).FirstOrDefault(c => Sees(c, g.transform.position)) ?? Camera.main;
			Vector3 p = cam.WorldToScreenPoint(g.transform.position);
			SpriteRenderer r = g.GetComponent<SpriteRenderer>();
			Console.WriteLine("  object " + g.name + " at " + g.transform.position + ", screen (" + Math.Round(p.x) + ", " + Math.Round(Screen.height - p.y) + ")" + (r != null && r.sprite != null ? ", sprite " + r.sprite.name : ""));
		}
		foreach (Camera c in Camera.allCameras)
			Console.WriteLine("  camera " + c.name + " at " + c.transform.position);
	}

	static bool Sees(Camera c, Vector3 p)
	{
		Vector3 s = c.WorldToScreenPoint(p);
		return s.x >= 0 && s.x <= Screen.width && s.y >= 0 && s.y <= Screen.height && s.z >= 0 && s.z < 50;
	}
}
