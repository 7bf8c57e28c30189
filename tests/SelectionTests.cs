// Car selection and level selection, played through their scene scripts.
using System.Linq;
using UnityEngine;
using Xunit;

public class SelectionTests
{
	/// <summary>
	/// Starts fresh with the given rupees in scene 2 and returns its script.
	/// </summary>
	static CarSelectionSceneScript Cars(int rupees = 0)
	{
		Play.Fresh();
		PlayerPrefs.SetInt("rupees", rupees);
		Play.Load(2);
		return Play.Obj("CarSelection").GetComponent<CarSelectionSceneScript>();
	}

	[Fact]
	public void NextAndPrevBrowseTheCars()
	{
		CarSelectionSceneScript s = Cars();
		// The price label is " 0" for the first car, which has no lock, and " 50" for the second,
		// which is drawn with the lock.
		Assert.Contains(" 0", Play.Labels());
		Assert.Null(Play.Gui("lock"));
		Play.Press("next");
		Assert.True(s.cars[1].activeSelf);
		Assert.False(s.cars[0].activeSelf);
		Assert.Contains(" 50", Play.Labels());
		Assert.NotNull(Play.Gui("lock"));
		Player.Wait(1);
		// After a second the bar is 60 * 200 / 100 = 120 pixels wide.
		Assert.Equal(60 * 200 / 100, Engine.drawn.Where(d => d.texture == "bar").Last().rect.width, 1);
		Play.Press("prev");
		Assert.True(s.cars[0].activeSelf);
		Assert.Null(Play.Gui("lock"));
	}

	[Fact]
	public void PlayStoresTheUnlockedCar()
	{
		Cars();
		Play.Press("play");
		// Play stores the chosen car's index, name and stats, then loads scene 3. fourwheeldrive
		// is read with a default of −1, so the check passes only if 0 was actually written.
		Assert.Equal(0, PlayerPrefs.GetInt("currentcar"));
		Assert.Equal("taxi1", PlayerPrefs.GetString("selected_car"));
		Assert.Equal(20, PlayerPrefs.GetInt("steer"));
		Assert.Equal(45, PlayerPrefs.GetInt("engine"));
		Assert.Equal(0, PlayerPrefs.GetInt("fourwheeldrive", -1));
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void UnlockBuysWithEnoughRupeesOnly()
	{
		// With 100 rupees, the second car's price of 50 is paid, car2 is set and the lock goes.
		// Play is disabled while the dialog is up.
		Cars(100);
		Play.Press("next");
		Play.Press("play");
		Assert.NotNull(Play.Gui("Dialogs/Dialog_UnlockCar"));
		Assert.False(Play.Gui("play").enabled);
		Play.Press("GUISkins/Game Play/Button_Yes");
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
		Assert.Equal(50, PlayerPrefs.GetInt("rupees"));
		Assert.Null(Play.Gui("lock"));

		// The third car costs more than the 50 left, so Yes shows the not-enough-cash dialog and
		// car3 stays 0. OK closes it and enables Play again.
		Play.Press("next");
		Play.Press("play");
		Play.Press("GUISkins/Game Play/Button_Yes");
		Assert.NotNull(Play.Gui("Dialogs/Dialog_NotEnoughCash"));
		Assert.Equal(0, PlayerPrefs.GetInt("car3"));
		Play.Press("GUISkins/Selection Screens/Button_Ok");
		Assert.Null(Play.Gui("Dialogs/Dialog_NotEnoughCash"));
		Assert.True(Play.Gui("play").enabled);

		Play.Press("play");
		// No closes the dialog without paying and stays in scene 2.
		Play.Press("GUISkins/Game Play/Button_No");
		Assert.Null(Play.Gui("Dialogs/Dialog_UnlockCar"));
		Assert.Equal(50, PlayerPrefs.GetInt("rupees"));
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void BackReturnsToTheMenu()
	{
		Cars();
		Play.Press("back");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void CheckCarUnlockPicksTheBestLockedCarTheCashBuys()
	{
		Cars();
		// With 200 rupees the pick is taxi3, stored as car 3 with cash 150. Once car3 is owned the
		// pick is taxi2, and 10 rupees buys none, leaving an empty name.
		Assert.Equal("taxi3", CarSelectionSceneScript.checkCarUnlock(200, 0));
		Assert.Equal(150, PlayerPrefs.GetInt("checkCarUnlock_Cash"));
		Assert.Equal(3, PlayerPrefs.GetInt("checkCarUnlock_car"));
		PlayerPrefs.SetInt("car3", 1);
		Assert.Equal("taxi2", CarSelectionSceneScript.checkCarUnlock(200, 0));
		Assert.Equal("", CarSelectionSceneScript.checkCarUnlock(10, 0));
		Assert.Equal("", PlayerPrefs.GetString("checkCarUnlock_Name"));
	}

	/// <summary>
	/// Starts fresh with the given number of won levels in scene 3.
	/// </summary>
	static void Levels(int unlocked)
	{
		Play.Fresh();
		PlayerPrefs.SetInt("levels", unlocked);
		Play.Load(3);
	}

	[Fact]
	public void FivePassengersAndBack()
	{
		Levels(0);
		GameObject loading = Play.Obj("loading");
		// (160, 240) is five passengers: it writes Mode 0 and MaxEarning 0, which are read with −1
		// defaults to show they were written, then loads scene 4. (64, 48) goes back to scene 2.
		Player.Click(160, 240);
		Assert.Equal(0, PlayerPrefs.GetInt("Mode", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("MaxEarning", -1));
		Assert.True(loading.activeSelf);
		Assert.Equal(4, Application.loadedLevel);
		Play.Load(3);
		Player.Click(64, 48);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void TenPassengersIsLockedUntilOneLevelIsWon()
	{
		Levels(0);
		GameObject menu = Play.Obj("LevelSelection");
		// (400, 240) is ten passengers. At 0 won levels it is locked behind a dialog, which OK
		// closes with a click; at 1 it stores MaxEarning 2 and loads scene 5.
		Player.Click(400, 240);
		Assert.NotNull(Play.Gui("Dialogs/Dialog_Level_Locked"));
		Play.Press("GUISkins/Selection Screens/Button_Ok");
		Assert.Null(Play.Gui("Dialogs/Dialog_Level_Locked"));
		Assert.True(Play.Played(menu, "Sounds/click"));
		Assert.Equal(3, Application.loadedLevel);

		Levels(1);
		Player.Click(400, 240);
		Assert.Equal(2, PlayerPrefs.GetInt("MaxEarning"));
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void MaxEarningIsLockedUntilTwoLevelsAreWon()
	{
		Levels(1);
		// (640, 240) is max earning. At 1 won level it shows LevelLockedMessage, which (400, 336)
		// closes; at 2 it stores MaxEarning 1 and loads scene 6.
		Player.Click(640, 240);
		Assert.True(Play.Obj("LevelLockedMessage").activeSelf);
		Player.Click(400, 336);
		Assert.False(Play.Obj("LevelLockedMessage").activeSelf);
		Assert.Equal(3, Application.loadedLevel);

		Levels(2);
		Player.Click(640, 240);
		Assert.Equal(1, PlayerPrefs.GetInt("MaxEarning"));
		Assert.Equal(6, Application.loadedLevel);
	}
}
