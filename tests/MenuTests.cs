/*
 * Tests for the menu scenes, run through the GameTest base. Each test stores PlayerPrefs, loads a
 * scene with Load, then calls that scene's controller, reached through Find<T>. It then checks
 * which objects are active, which button sprites show, which values are stored, and what text was
 * written to output. Scene changes from buttons are read from Engine.sceneName only after
 * Engine.Step. The tests cover the path main_menu, level_selection, car_selection, gameplay, plus
 * the loading scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {

	[Fact]
	public void MainMenuOpensWithTheStoredSettingsAndAds()
	{
		// FirstCycle set is what lets ads run here (compare the first-run test). SoundSystem 1
		// means sound off, and RemoveAds 1 hides the remove-ads button.
		PlayerPrefs.SetInt ("FirstCycle", 1);
		PlayerPrefs.SetInt ("SoundSystem", 1);
		PlayerPrefs.SetInt ("RemoveAds", 1);
		Load ("main_menu");

		Assert.True (Active ("MenuPanel"));
		Assert.False (Active ("SettingsPanel") || Active ("ExitPanel") || Active ("RemoveAdsButton"));
		Assert.Equal ("sound_off", Sprite ("SoundButton"));
		// The sound setting mutes the ad audio source, while MusicSystem is left unset, so the
		// camera's music source stays unmuted.
		Assert.True (Find<MainMenu> ().ad.mute);
		Assert.Equal ("music_on", Sprite ("MusicButton"));
		Assert.False (Source ("Main Camera").mute);
		Assert.Contains ("Ad: show banner", output.ToString ());
		Assert.Contains ("Ad: show interstitial " + MoPubAds._interstitialOnStartId, output.ToString ());
		Assert.Contains ("Analytics: started", output.ToString ());
	}

	[Fact]
	public void FirstRunShowsNoAdsAndOffersRemoveAds()
	{
		Load ("main_menu");

		// Without FirstCycle stored, no output line mentions "Ad:" at all, and the remove-ads
		// offer stays visible.
		Assert.DoesNotContain ("Ad:", output.ToString ());
		Assert.True (Active ("RemoveAdsButton"));
		Assert.Equal ("sound_on", Sprite ("SoundButton"));
	}

	[Fact]
	public void SoundAndMusicTogglesFlipTheStoredValueSpriteAndMute()
	{
		Load ("main_menu");
		MainMenu menu = Find<MainMenu> ();

		// SoundSystem starts unset (0), and each press flips it between 0 and 1, with 1 meaning
		// off. Music follows the same rule but mutes the Main Camera source instead of the ad.
		menu.BtnEvents ("Sounds");
		Assert.Equal (1, PlayerPrefs.GetInt ("SoundSystem"));
		Assert.Equal ("sound_off", Sprite ("SoundButton"));
		Assert.True (menu.ad.mute);
		menu.BtnEvents ("Sounds");
		Assert.Equal (0, PlayerPrefs.GetInt ("SoundSystem"));
		Assert.Equal ("sound_on", Sprite ("SoundButton"));
		Assert.False (menu.ad.mute);

		menu.BtnEvents ("Music");
		Assert.Equal (1, PlayerPrefs.GetInt ("MusicSystem"));
		Assert.Equal ("music_off", Sprite ("MusicButton"));
		Assert.True (Source ("Main Camera").mute);
		menu.BtnEvents ("Music");
		Assert.Equal (0, PlayerPrefs.GetInt ("MusicSystem"));
		Assert.Equal ("music_on", Sprite ("MusicButton"));
		Assert.False (Source ("Main Camera").mute);
	}

	[Fact]
	public void SettingsMarksTheStoredSteeringAndStoresAnother()
	{
		// Steer 2 shows as the Tilt button pressed, and 0 as Wheel, so each stored value marks one
		// of the three buttons.
		PlayerPrefs.SetInt ("Steer", 2);
		Load ("main_menu");
		MainMenu menu = Find<MainMenu> ();

		menu.BtnEvents ("Settings");
		Assert.True (Active ("SettingsPanel"));
		Assert.False (Active ("MenuPanel"));
		Assert.Equal ("Tilt_pressed", Sprite ("TiltButton"));

		// Choosing a steering mode stores it at once and disables the other two buttons' sprites.
		menu.SteerControlsSet (0);
		Assert.Equal (0, PlayerPrefs.GetInt ("Steer"));
		Assert.Equal ("Wheel_pressed", Sprite ("WheelButton"));
		Assert.Equal ("Tilt_disabled", Sprite ("TiltButton"));
		Assert.Equal ("Buttons_disabled", Sprite ("ButtonsButton"));
	}

	[Fact]
	public void ExitAsksFirstThenQuits()
	{
		PlayerPrefs.SetInt ("FirstCycle", 1);
		Load ("main_menu");
		MainMenu menu = Find<MainMenu> ();

		menu.BtnEvents ("Exit");
		Assert.True (Active ("ExitPanel"));
		// Two interstitials are expected: one from opening the menu with FirstCycle set, and one
		// from pressing Exit.
		Assert.Equal (2, output.ToString ().Split ('\n').Count (l => l.StartsWith ("Ad: show interstitial")));
		menu.BtnEvents ("No");
		Assert.True (Active ("MenuPanel"));
		menu.BtnEvents ("Exit");
		// Both No and Cross leave the exit panel without quitting; only Yes sets Engine.quit.
		menu.BtnEvents ("Cross");
		Assert.False (Active ("ExitPanel"));
		Assert.False (Engine.quit);
		menu.BtnEvents ("Yes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void StoreButtonsOpenTheirPages()
	{
		Load ("main_menu");

		foreach (string name in new[] { "RateUs", "MoreApp", "Game1", "Game2", "Game3" }) {
			Find<MainMenu> ().BtnEvents (name);
		}
		// Distinct makes the check require five different https pages, one per button, not five
		// calls of the same one.
		Assert.Equal (5, output.ToString ().Split ('\n').Where (l => l.StartsWith ("OpenURL https://")).Distinct ().Count ());
	}

	[Fact]
	public void PlayOpensTheLevelMap()
	{
		Load ("main_menu");

		Find<MainMenu> ().BtnEvents ("Play");
		Engine.Step ();
		Assert.Equal ("level_selection", Engine.sceneName);
	}

	[Theory]
	[InlineData (6, -916f)]
	[InlineData (2, 0f)]
	public void LevelMapOpensLevelsUpToTheStoredOne(int stored, float offset)
	{
		PlayerPrefs.SetInt ("Level", stored);
		Load ("level_selection");

		for (int i = 1; i <= 10; i++) {
			// With Level stored as n, levels 1 to n+1 are open. For n=6, Lock1 to Lock7 are
			// hidden, Lock8 to Lock10 stay active, Level7 is selected and the scroll view is
			// shifted to -916; for n=2, Level3 is selected with no shift.
			Assert.Equal (i > stored + 1, Active ("Lock" + i));
		}
		Assert.Equal ("Level" + (stored + 1), Engine.selected.name);
		Assert.Equal (offset, GameObject.Find ("ScrollView").GetComponent<RectTransform> ().offsetMin.x);
	}

	[Fact]
	public void ChoosingALevelSelectsOpenOnesAndRefusesLockedOnes()
	{
		PlayerPrefs.SetInt ("Level", 3);
		Load ("level_selection");
		LevelSelection selection = Find<LevelSelection> ();

		// Clicked takes a zero-based index, so 1 selects Level2. With Level 3 stored, index 6
		// (Level7) is locked and opens the dialogue.
		selection.Clicked (1);
		Assert.Equal ("Level2", Engine.selected.name);
		selection.Clicked (6);
		Assert.True (Active ("LevelLockedDialogue"));
		// Select while the locked dialogue is up does not change scene. Okbtn closes the dialogue
		// and falls back to Level4, the last open level.
		selection.Select ();
		Engine.Step ();
		Assert.Equal ("level_selection", Engine.sceneName);
		selection.Okbtn ();
		Assert.False (Active ("LevelLockedDialogue"));
		Assert.Equal ("Level4", Engine.selected.name);

		selection.Clicked (2);
		selection.Select ();
		Engine.Step ();
		Assert.Equal ("car_selection", Engine.sceneName);
		// current_level keeps the zero-based index passed to Clicked, not the level number.
		Assert.Equal (2, LevelSelection.current_level);
	}

	[Fact]
	public void LevelMapBackOpensTheMainMenu()
	{
		Load ("level_selection");

		Find<LevelSelection> ().Back ();
		Engine.Step ();
		Assert.Equal ("main_menu", Engine.sceneName);
	}

	[Fact]
	public void CarBrowsingOffersSelectForOwnedAndBuyForTheNextCarOnly()
	{
		// With nothing stored under Car, only the first car is owned and costs 0. The next car
		// costs 1000, and the one after costs 2000, which gets no Buy button even with 5000 cash.
		PlayerPrefs.SetInt ("PlayerScore", 5000);
		Load ("car_selection");
		CarSelection selection = Find<CarSelection> ();

		Assert.True (Active ("Car1") && Active ("SelectButton"));
		Assert.False (Active ("Car2") || Active ("BuyButton") || Active ("RequiredCashBar"));
		Assert.Equal ("0", selection.purchase_price.text);
		Assert.Equal ("5000", selection.cash_text.text);

		selection.VehicleSideSelection (1);
		Assert.True (Active ("Car2") && Active ("BuyButton") && Active ("RequiredCashBar"));
		Assert.False (Active ("Car1") || Active ("SelectButton"));
		Assert.Equal ("1000", selection.purchase_price.text);

		selection.VehicleSideSelection (2);
		Assert.False (Active ("SelectButton") || Active ("BuyButton"));
		Assert.Equal ("2000", selection.purchase_price.text);
	}

	[Fact]
	public void CashShortOfThePriceOffersNoBuy()
	{
		// 999 is one short of the 1000 price, so only the required-cash bar shows.
		PlayerPrefs.SetInt ("PlayerScore", 999);
		Load ("car_selection");

		Find<CarSelection> ().VehicleSideSelection (1);
		Assert.False (Active ("SelectButton") || Active ("BuyButton"));
		Assert.True (Active ("RequiredCashBar"));
	}

	[Fact]
	public void UnlockPaysForTheNextCarAndOwnsIt()
	{
		PlayerPrefs.SetInt ("PlayerScore", 1500);
		Load ("car_selection");
		CarSelection selection = Find<CarSelection> ();

		selection.VehicleSideSelection (1);
		// Unlock takes 1500 - 1000 = 500 and stores Car as 1. Lock2 goes away, while Lock3 stays
		// for the car after it.
		selection.Unlock ();
		Assert.Equal (500, PlayerPrefs.GetInt ("PlayerScore"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Car"));
		Assert.Equal ("500", selection.cash_text.text);
		Assert.True (Active ("SelectButton") && Active ("Lock3"));
		Assert.False (Active ("BuyButton") || Active ("Lock2"));
	}

	[Fact]
	public void SelectStoresTheCarAndLoadsTheLevel()
	{
		// Car 2 owns indexes 0 to 2. Selecting index 1 stores 1, and gameplay spawns the object
		// named Car2, so object names run one above the index.
		PlayerPrefs.SetInt ("Car", 2);
		Load ("car_selection");
		CarSelection selection = Find<CarSelection> ();

		selection.VehicleSideSelection (1);
		selection.select ();
		Engine.Step ();
		Assert.Equal (1, CarSelection.selected_car);
		Assert.Equal ("gameplay", Engine.sceneName);
		Assert.True (GameObject.FindWithTag ("gangster").name == "Car2");
	}

	[Fact]
	public void CarSelectionBackOpensTheLevelMap()
	{
		Load ("car_selection");

		Find<CarSelection> ().Back ();
		Engine.Step ();
		Assert.Equal ("level_selection", Engine.sceneName);
	}

	[Fact]
	public void LoadingHidesTheBannerAndLoadsGameplay()
	{
		// In this test the loading scene reaches gameplay with no Engine.Step call.
		Load ("loading");

		Assert.Contains ("Ad: hide banner", output.ToString ());
		Assert.Equal ("gameplay", Engine.sceneName);
	}

}
