// The rules and branches that the game rests on: the level timer, the level unlock, the traffic's
// rays and the car's speed.
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void GameTimerSkipsPausedTimeTogglesOncePerLengthAndKeepsItsStartWithinTheLevel()
	{
		Play.Fresh();
		Engine.Clear();
		GameTimer timer = new GameObject("timer").AddComponent<GameTimer>();
		// Disabled so that it gets no frame updates; the test drives it only through its methods,
		// against the clock.
		timer.enabled = false;
		timer.SetTimeDuration(2);
		// The 5 s before StartTime count toward the level but not the timer. One second of running
		// plus 5 s paused still reads 0, and 0.5 s more reads 1.
		Player.Wait(5);
		timer.StartTime();
		Player.Wait(1);
		timer.Pause();
		Player.Wait(5);
		Assert.Equal(0, timer.GetElapsedTime());
		Assert.False(timer.Toggle());
		timer.Resume();
		Player.Wait(0.5f);
		Assert.Equal(1, timer.GetElapsedTime());
		Assert.False(timer.Toggle());
		Player.Wait(0.6f);
		// Toggle gives true once the set length of 2 is passed, and false on the next call, until
		// the next multiple.
		Assert.True(timer.Toggle());
		Assert.False(timer.Toggle());
		Player.Wait(2);
		Assert.True(timer.Toggle());

		// Decrement(3) adds 3 to the 4.1 s run, so it reads 7. Decrement(100) is held at the
		// level's start: the 14.1 s since then, less 5 s paused, gives 9.
		timer.Decrement(3);
		Assert.Equal(7, timer.GetElapsedTime());
		timer.Decrement(100);
		Assert.Equal(9, timer.GetElapsedTime());
		Player.Wait(1.1f);
		// Increment(0.5) takes 10.2 back to 9.7, which still reads 9. Increment(100) cannot push
		// the start past the present, so 0.5 s later it reads 0.
		timer.Increment(0.5f);
		Assert.Equal(9, timer.GetElapsedTime());
		timer.Increment(100);
		Player.Wait(0.5f);
		Assert.Equal(0, timer.GetElapsedTime());
	}

	[Fact]
	public void LastDropOffRaisesLevelsOnlyUpToTheLevelNumberLessTwo()
	{
		foreach (int[] levels in new[] { new[] { 2, 3 }, new[] { 3, 3 } })
		{
			Play.Level(4);
			PlayerPrefs.SetInt("levels", levels[0]);
			PlayerPrefs.SetInt("passengers", 1);
			// Setting the static startime runs the drop-off without driving, and 4.5 s completes
			// it. In level 4, levels of 2 rises to 3 while 3 stays 3; in level 6, levels of 0
			// stays 0, yet scene 7 still loads.
			Destination.startime = true;
			Player.Wait(4.5f);
			Assert.Equal(levels[1], PlayerPrefs.GetInt("levels"));
		}
		Play.Level(6, maxEarning: 1);
		PlayerPrefs.SetInt("passengers", 1);
		Destination.startime = true;
		Player.Wait(4.5f);
		Assert.Equal(0, PlayerPrefs.GetInt("levels"));
		Assert.Equal(7, Application.loadedLevel);
	}

	[Fact]
	public void TrafficStopsOnAnyRayButOnlyThePlayersCarHaltsSpawning()
	{
		Play.Fresh();
		Engine.Clear();
		// The spawner sits on an object named Main Camera and clones an inactive template every
		// 0.1 s at y 50, away from the traffic car.
		Taffic taffic = new GameObject("Main Camera").AddComponent<Taffic>();
		taffic.trafficCar = new GameObject("Spawned");
		taffic.trafficCar.SetActive(false);
		taffic.spawnPoint = Scenes.Obj("Spawn", new Vector3(0, 50, 0)).transform;
		taffic.spawnDelay = 0.1f;
		GameObject traffic = Scenes.Box("Traffic", Vector3.zero, Vector3.one);
		traffic.AddComponent<Movement>();
		traffic.transform.rotation = Quaternion.Euler(0, 90, 0);
		// The thin obstacle is 5 ahead of the car, which faces +x. Untagged, it still stops the
		// car at x 0, while spawning goes on (at least 5 in 1 s).
		GameObject obstacle = Scenes.Box("Obstacle", new Vector3(5, 0, 0.4f), new Vector3(1, 1, 0.2f));
		System.Func<int> spawned = () => Engine.objects.Count(g => g.name == "Spawned(Clone)");

		Player.Wait(1);
		Assert.Equal(0, traffic.transform.position.x, 3);
		Assert.True(spawned() >= 5);
		// Tagged Collider, the same obstacle also halts spawning; deactivating it lets both
		// resume.
		obstacle.tag = "Collider";
		Player.Frames(1);
		int halted = spawned();
		Player.Wait(1);
		Assert.Equal(halted, spawned());
		Assert.Equal(0, traffic.transform.position.x, 3);
		obstacle.SetActive(false);
		Player.Wait(1);
		Assert.True(traffic.transform.position.x > 2);
		Assert.True(spawned() > halted);

		// A trigger box at the car's spot removes the car within two frames.
		Scenes.Box("Trigger", traffic.transform.position, Vector3.one).GetComponent<BoxCollider>().isTrigger = true;
		Player.Frames(2);
		Assert.DoesNotContain(traffic, Engine.objects);
	}

	[Fact]
	public void CarSpeedTopsOutByEngineCoastsSlowerThanItBrakesAndPauses()
	{
		Play.Level(4, engine: 65);
		CarController car = Play.Obj("taxi1").GetComponent<CarController>();
		// With engine 65 the car tops out at 13 within 6 s. A second off the pedal leaves 10 to
		// 12, and half a second of brake takes off at least 6 more.
		Player.Hold(730, 395, 6);
		Assert.Equal(13, car.speed, 2);
		Player.Wait(1);
		float coasting = car.speed;
		Assert.InRange(coasting, 10, 12);
		Player.Hold(610, 415, 0.5f);
		Assert.InRange(car.speed, 0, coasting - 6);

		GamePlayScript play = Play.Obj("Gameplay").GetComponent<GamePlayScript>();
		// StopGameObjects(true) zeroes the speed and holds the car still against the pedal; false
		// lets it drive again.
		play.StopGameObjects(true);
		Assert.Equal(0, car.speed);
		float z = car.transform.position.z;
		Player.Hold(730, 395, 1);
		Assert.Equal(z, car.transform.position.z);
		play.StopGameObjects(false);
		Player.Hold(730, 395, 1);
		Assert.True(car.transform.position.z > z);
	}
}
