using UnityEngine;

/// <summary>
/// The car's steer value, -1 to 1. With "steering" 0 it comes from a wheel drawn at the bottom left,
/// held across its width and back to 0 when released; with 1 it comes from the tilt. No input while
/// stopsteer is false or while paused.
/// </summary>
public class Rotation : MonoBehaviour
{
	public float steer;
	public bool stopsteer = true;
	private bool paused;
	private Texture2D wheel;
	private Rect wheelRect;

	void Start ()
	{
		wheel = (Texture2D) Resources.Load ("GamePlay/steering_wheel", typeof(Texture2D));
		wheelRect = new Rect (Utils.getX(20), Screen.height - Utils.getY(170), Utils.getX(wheel.width), Utils.getY(wheel.height));
	}

	void Update ()
	{
		steer = 0;
		if (!stopsteer || paused) {
			return;
		}
		if (PlayerPrefs.GetInt ("steering") == 1) {
			steer = Mathf.Clamp (Input.acceleration.x, -1, 1);
			return;
		}
		Vector2 touchPos = new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if (Input.GetMouseButton (0) && wheelRect.Contains (touchPos)) {
			steer = Mathf.Clamp ((touchPos.x - wheelRect.x - wheelRect.width / 2) / (wheelRect.width / 2), -1, 1);
		}
	}

	void OnGUI ()
	{
		if (PlayerPrefs.GetInt ("steering") == 0) {
			GUI.DrawTexture (wheelRect, wheel);
		}
	}

	public void Pause (bool pause)
	{
		paused = pause;
	}
}
