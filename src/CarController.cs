using UnityEngine;

/// <summary>
/// Drives the car once the game has started and while it is not paused: the race pedal speeds it
/// up toward a top speed set by the "engine" preference, releasing it slows the car and braking
/// slows it faster; Rotation's steer value, scaled by the "steer" preference, turns it.
/// </summary>
public class CarController : MonoBehaviour
{
	public float speed;
	private float topSpeed;
	private float turnRate;
	private bool started;
	private bool paused;
	private GameGUI gameGUI;
	private Rotation rotation;

	void Start ()
	{
		topSpeed = PlayerPrefs.GetInt ("engine") * 0.2f;
		turnRate = PlayerPrefs.GetInt ("steer") * 2.0f;
		rotation = GetComponent<Rotation> ();
	}

	public void isGameStarted (bool start)
	{
		started = start;
		gameGUI = GameObject.Find ("Gameplay").GetComponent<GamePlayScript> ().gameGUI;
		if (start) {
			audio.Play ();
		}
	}

	void Update ()
	{
		if (!started || paused) {
			return;
		}
		if (gameGUI.brake) {
			speed = Mathf.MoveTowards (speed, 0, topSpeed * Time.deltaTime);
		} else if (gameGUI.race) {
			speed = Mathf.MoveTowards (speed, topSpeed, topSpeed / 3 * Time.deltaTime);
		} else {
			speed = Mathf.MoveTowards (speed, 0, topSpeed / 6 * Time.deltaTime);
		}
		if (topSpeed > 0) {
			transform.Rotate (0, rotation.steer * turnRate * speed / topSpeed * Time.deltaTime, 0);
		}
		transform.Translate (0, 0, speed * Time.deltaTime);
	}

	public void Pause (bool pause)
	{
		paused = pause;
		if (pause) {
			speed = 0;
		}
	}

	public void stopAllSounds ()
	{
		audio.Stop ();
	}
}
