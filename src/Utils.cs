using UnityEngine;

/// <summary>
/// Maps the 800x480 design layout to the screen, as LevelSelectionSceneScript does.
/// </summary>
public class Utils
{
	public static float getX(float valX)
	{
		float temp = (valX)/800.0f *100;
		return (temp/100)*Screen.width;
	}

	public static float getY(float valY)
	{
		float temp = (valY)/480.0f *100;
		return (temp/100)*Screen.height;
	}
}
