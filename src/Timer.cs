using UnityEngine;

/// <summary>
/// Counts seconds from its last Start or reset; Toggle is true once each time duration has passed.
/// </summary>
public class Timer : MonoBehaviour
{
	public float duration = 1.0f;
	private float startTime;

	public void Start()
	{
		reset();
	}

	public void reset()
	{
		startTime = Time.time;
	}

	public float GetElapsedSeconds()
	{
		return Time.time - startTime;
	}

	public bool Toggle()
	{
		if(GetElapsedSeconds() >= duration)
		{
			startTime = Time.time;
			return true;
		}
		return false;
	}
}
