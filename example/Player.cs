// The host's part: the player's input steps, each run over frames at 30 a second. X and Y are
// screen pixels from the top left.
using System;
using UnityEngine;

public static class Player
{
	public const float FrameTime = 1f / 30;
	static Vector3 mouse;

	public static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Frame(FrameTime);
	}

	static void Mouse(float x, float y, bool held)
	{
		mouse = new Vector3(x, Screen.height - y, 0);
		Input.Set(mouse, held);
	}

	/// <summary>Press and release the left button at X, Y.</summary>
	public static void Click(float x, float y)
	{
		Mouse(x, y, true);
		Frames(1);
		Mouse(x, y, false);
		Frames(2);
	}

	/// <summary>Hold the left button at X, Y for the given seconds, then release it.</summary>
	public static void Hold(float x, float y, float seconds)
	{
		Mouse(x, y, true);
		Frames((int)Math.Round(seconds / FrameTime));
		Mouse(x, y, false);
		Frames(1);
	}

	/// <summary>A touch that begins at X, Y.</summary>
	public static void Touch(float x, float y)
	{
		Input.Set(mouse, false, new[] { new Touch { position = new Vector2(x, Screen.height - y), phase = TouchPhase.Began } });
		Frames(2);
	}

	public static void Key(string name)
	{
		Input.Set(mouse, false, null, (KeyCode)Enum.Parse(typeof(KeyCode), name, true));
		Frames(2);
	}

	/// <summary>Tilts the device: the acceleration's x, -1 to 1.</summary>
	public static void Tilt(float x)
	{
		Input.acceleration = new Vector3(x, 0, 0);
		Frames(1);
	}

	public static void Wait(float seconds)
	{
		Frames((int)Math.Round(seconds / FrameTime));
	}
}
