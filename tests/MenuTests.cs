// The main menu, played through its scene scripts.
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PlayShowsLoadingAndOpensCarSelection()
	{
		Play.Fresh();
		GameObject menu = Play.Obj("MainMenu"), loading = Play.Obj("loading");
		// (400, 384) is Play: it shows the loading object, plays the click, loads an interstitial
		// and goes to scene 2.
		Player.Click(400, 384);
		Assert.True(loading.activeSelf);
		Assert.True(Play.Played(menu, "Sounds/click"));
		Assert.True(Play.Logged("AdMob: interstitial loaded"));
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void MoreOpensTheMakersApps()
	{
		Play.Fresh();
		Player.Click(664, 408);
		// The logged URL must match the one stored in AdsIDScript.
		Assert.True(Play.Logged("Open URL: " + AdsIDScript._AndroidMoreApps));
	}

	[Fact]
	public void EscapeAsksBeforeQuitting()
	{
		Play.Fresh();
		// Escape opens ExitConfirmation, which blocks the menu, so Play at (400, 384) leaves scene
		// 1 loaded. (496, 240) answers no and re-enables the buttons; (304, 240) answers yes and
		// quits.
		Player.Key("Escape");
		Assert.True(Play.Obj("ExitConfirmation").activeSelf);
		Player.Click(400, 384);
		Assert.Equal(1, Application.loadedLevel);
		Player.Click(496, 240);
		Assert.False(Play.Obj("ExitConfirmation").activeSelf);
		Assert.False(MainMenuSceneScript.disableButtons);
		Player.Key("Escape");
		Player.Click(304, 240);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SteeringButtonFlipsTheDrivingStyle()
	{
		Play.Fresh();
		MainMenuSceneScript menu = Play.Obj("MainMenu").GetComponent<MainMenuSceneScript>();
		// (88, 72) opens the driving-style panel, and (400, 192) flips steering between 0 and 1,
		// each with its own sprite. The panel is still open at 0.3 s and gone by 0.5 s.
		Player.Click(88, 72);
		Assert.True(menu.drivingstyle.activeSelf);
		Player.Click(400, 192);
		Assert.Equal(1, PlayerPrefs.GetInt("steering"));
		Assert.Same(menu.tiltMode, menu.steering.GetComponent<SpriteRenderer>().sprite);
		Player.Wait(0.3f);
		Assert.True(menu.drivingstyle.activeSelf);
		Player.Wait(0.2f);
		Assert.False(menu.drivingstyle.activeSelf);
		Player.Click(88, 72);
		Player.Click(400, 192);
		Assert.Equal(0, PlayerPrefs.GetInt("steering"));
		Assert.Same(menu.Steeringmode, menu.steering.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void MusicButtonMutesAndUnmutes()
	{
		Play.Fresh();
		MainMenuSceneScript menu = Play.Obj("MainMenu").GetComponent<MainMenuSceneScript>();
		Assert.True(menu.audio.isPlaying);
		// (88, 168) toggles the volume between 0 and 1; the sprite shown is OnImage at 0 and
		// OffImage at 1.
		Player.Click(88, 168);
		Assert.Equal(0, menu.audio.volume);
		Assert.Same(menu.OnImage, menu.MusicButton.GetComponent<SpriteRenderer>().sprite);
		Player.Click(88, 168);
		Assert.Equal(1, menu.audio.volume);
		Assert.Same(menu.OffImage, menu.MusicButton.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void PromoImageSlidesInAndOut()
	{
		// Without the gameimage flag, the promo slides to y 0 within 2 s while the buttons stay
		// hidden. Closing it at (568, 120) slides it to y −15, shows the buttons and leaves
		// gameimage at 0.
		Play.Fresh(promo: true);
		GameObject image = Play.Obj("gameimmage"), buttons = Play.Obj("Buttons");
		Assert.False(buttons.activeSelf);
		Player.Wait(2);
		Assert.Equal(0, image.transform.position.y, 2);
		Player.Click(568, 120);
		Player.Wait(2.5f);
		Assert.Equal(-15, image.transform.position.y, 2);
		Assert.True(buttons.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("gameimage"));

		Play.Load(1);
		Player.Wait(2);
		// Pressing the image itself opens the store page and sets gameimage to 1. The buttons stay
		// hidden until the image has slid away, 2.5 s later.
		Player.Click(400, 240);
		Assert.True(Play.Logged("Open URL: market://details?id=com.example.busdrivingsimulator2"));
		Assert.Equal(1, PlayerPrefs.GetInt("gameimage"));
		Player.Wait(1);
		Assert.False(Play.Obj("Buttons").activeSelf);
		Player.Wait(1.5f);
		Assert.True(Play.Obj("Buttons").activeSelf);
	}

	[Fact]
	public void RateUsShowsAfterThreeReturnsUntilRated()
	{
		Play.Fresh();
		// A rateus count of 3 makes the dialog show on load, and it blocks Play until Later is
		// pressed.
		PlayerPrefs.SetInt("rateus", 3);
		Play.Load(1);
		Player.Click(400, 384);
		Assert.Equal(1, Application.loadedLevel);
		Play.Press("GUISkins/Main Menu/Button_Later");
		Assert.Null(Play.Gui("Dialogs/Dialog_RateUs"));
		Assert.True(Play.Played(Play.Obj("MainMenu"), "Sounds/click"));
		Player.Click(400, 384);
		Assert.Equal(2, Application.loadedLevel);

		Play.Load(1);
		// Rate opens the store and sets rateus to −1, after which the dialog no longer appears.
		Play.Press("GUISkins/Main Menu/Button_Rate");
		Assert.True(Play.Logged("Open URL: market://details?id=com.example.busdriver3dsimulator"));
		Assert.Equal(-1, PlayerPrefs.GetInt("rateus"));
		Player.Click(400, 384);
		Assert.Equal(2, Application.loadedLevel);
		Play.Load(1);
		Assert.Null(Play.Gui("Dialogs/Dialog_RateUs"));
	}
}
