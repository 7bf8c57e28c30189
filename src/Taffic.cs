using UnityEngine;

/// <summary>
/// Traffic spawner: every spawnDelay seconds it puts a copy of trafficCar at spawnPoint while
/// spawning is allowed; Movement stops it with notcondition(false) while a traffic car is blocked
/// by the player's car, and allows it again with notcondition(true).
/// </summary>
public class Taffic : MonoBehaviour
{
	public GameObject trafficCar;
	public Transform spawnPoint;
	public float spawnDelay = 5.0f;
	private bool spawn = true;
	private float lastSpawn;

	void Start ()
	{
		lastSpawn = Time.time;
	}

	void Update ()
	{
		if (spawn && Time.time - lastSpawn >= spawnDelay) {
			lastSpawn = Time.time;
			GameObject car = (GameObject) Instantiate (trafficCar, spawnPoint.position, spawnPoint.rotation);
			car.SetActive (true);
		}
	}

	public void notcondition (bool condition)
	{
		spawn = condition;
	}
}
