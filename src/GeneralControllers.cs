using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Shared play-scene controller: picks up the chosen level and car, restores sound and steering
/// settings, and runs the end-of-level flows (time up, busted, complete) and the panel buttons.
/// </summary>
public class GeneralControllers : GameElements {

	void Awake(){

		// Loading in Awake gives the interstitial time to fetch before the first showAd call at
		// pause or level end.
		MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);
	}

	void OnEnable()
	{
		//Setting up all the functions values assign

		game.model.general.selectedLevel = LevelSelection.current_level;
		// selectedLevel and selectedCar index level_cash, level_time, objective, hint and the car
		// arrays, so they must be set here before any Start reads them.
		game.model.general.selectedCar = CarSelection.selected_car;
		game.model.general.rangeSlider = game.view.user_interface.gameplay.bustedSlider;
		game.model.general.away = true;
		game.model.general.cameraAngle = 0; // Angle Camera is at 0 from which we can implement left or right from cameraAngle
		// isTimeUp is used by the timer as a one-shot latch: true means TimeUp has not fired yet
		// for this run.
		game.model.general.isTimeUp = true;

		//Mute All sources if Sounds are off
		if (PlayerPrefs.GetInt ("SoundSystem") == 1) {
			// A stored value of 1 means sound is off; any other value, including the default 0
			// when the key was never saved, leaves sources audible.
			game.controller.sound.MuteAllSources ();
		}

		//Sound and Music on and off
		if(PlayerPrefs.GetInt ("MusicSystem") == 1){
			
			// Music off mutes both the camera source and the panel music, since the panel sound is
			// started separately in SoundController.Start.
			Camera.main.GetComponent<AudioSource> ().mute = true;
			game.controller.sound.MutePanelsSound();
		}

		//Setting the selected steering controls
		SteerControlsSet (PlayerPrefs.GetInt ("Steer"));
	}

	/// <summary>
	/// Start runs after every OnEnable, so the cash text reads the stored score and the game
	/// freezes behind the objective screen until its OK button sets timeScale back to 1.
	/// </summary>
	void Start()
	{
		//Showing Cash at the start game
		ShowGameCash ();

		//Show Objective at Start of Game
		game.view.user_interface.activatingPanels (0);
		// With timeScale at 0, Time.deltaTime is 0, so the countdown does not advance while the
		// objective is shown.
		Time.timeScale = 0f;
		game.view.user_interface.ObjectiveScreen.SetActive (true);

	}

	// Function is called when time is up in game
	public void TimeUp(){

		//Mark First Cycle and show the ad
		PlayerPrefs.SetInt ("FirstCycle", 1);

		// The key is written just above, so this check is always true here and the ad always
		// shows.
		if (PlayerPrefs.GetInt ("FirstCycle") == 1) {
			MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
		}

		//Cash that you saved in game is showed here
		game.view.user_interface.timesUpCash.text = game.model.general.saved_cash.ToString();

		//Activate Time Up Panel
		game.view.user_interface.activatingPanels (4);
		// Freezing time here also keeps the timer from counting below zero behind the panel.
		Time.timeScale = 0f;

		//Show like It or Broken Panel
		LikeItDialogue ();

		//Play Level Failed Sound
		game.controller.sound.PlayLevelFailSound ();

		//Stop Camera Sound
		game.controller.sound.StopCameraSound();

		//Stop Cars Sound
		game.controller.sound.StopCarsSounds();

		//Stop Police Siren Sound
		game.controller.sound.StopPoliceSiren();

	}

	// Function is called when gangster car after crash with any police car
	public void Busted(){

		//Mark First Cycle and show the ad
		PlayerPrefs.SetInt ("FirstCycle", 1);

		if (PlayerPrefs.GetInt ("FirstCycle") == 1) {
			MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
		}

		// Busted fires the same ad, sound and freeze steps as TimeUp but fills levelFailedCash and
		// opens panel 3.
		Debug.Log ("Level Failed");
		//Level Fail Sound
		game.controller.sound.PlayLevelFailSound ();

		//Stop Camera Sound
		game.controller.sound.StopCameraSound();

		//Stop Cars Sound
		game.controller.sound.StopCarsSounds();

		//Stop Police Siren Sound
		game.controller.sound.StopPoliceSiren();

		// Time is frozen before the panel opens so no further crashes can call Busted again in the
		// same frame cycle.
		Time.timeScale = 0f;

		//Cash that you saved in game is showed here
		game.view.user_interface.levelFailedCash.text = game.model.general.saved_cash.ToString();

		//Activate Busted Panel
		game.view.user_interface.activatingPanels (3);

		//Show like It or Broken Panel
		LikeItDialogue ();

	}

	// Function when Level Finish after reaching the objective
	public void LevelComplete(){

		//Mark First Cycle and show the ad
		PlayerPrefs.SetInt ("FirstCycle", 1);

		if (PlayerPrefs.GetInt ("FirstCycle") == 1) {
			MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
		}

		game.controller.sound.PlayLevelCompleteSound ();

		//Stop Camera Sound
		game.controller.sound.StopCameraSound();

		//Stop Cars Sound
		game.controller.sound.StopCarsSounds();

		//Stop Police Siren Sound
		game.controller.sound.StopPoliceSiren();

		// Cash must be saved before the panel text reads saved_cash, or the panel would show the
		// total without this level's reward.
		SaveGameCash ();

		//Cash that you saved in game is showed here
		game.view.user_interface.levelCompleteCash.text = game.model.general.saved_cash.ToString();

		//Activate Level Complete Panel
		game.view.user_interface.activatingPanels(2);

		//Show like It or Broken Panel
		LikeItDialogue ();
	
		// Index 9 is the tenth and last level, which gets panel 5 and does not raise the unlock
		// counter.
		if (game.model.general.selectedLevel == 9) {
			game.view.user_interface.activatingPanels (5);
		} else {
			//Saving Level For Next Levels
			if (PlayerPrefs.GetInt ("Level") == game.model.general.selectedLevel) {
				// Unlock only when the player beat their highest unlocked level, so replaying an
				// older level never skips ahead; e.g. Level 3 and selectedLevel 3 gives 4.
				PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level") + 1);
			}
			//Activate Level Complete Panel
			game.view.user_interface.activatingPanels(2);
		}

		//Game Pause 
		Time.timeScale = 0f;

	}

	//Save Cash every time you complete a level so you can buy new cars
	public void SaveGameCash()
	{
		// Reads the persisted total first so the reward adds to the saved value, not to a stale
		// in-memory one.
		game.model.general.saved_cash = PlayerPrefs.GetInt ("PlayerScore");
		// level_cash needs an entry for every selectable level index; e.g. stored 500 plus
		// level_cash[2] of 200 saves 700.
		int score = game.model.general.saved_cash + game.model.general.level_cash [game.model.general.selectedLevel];
		PlayerPrefs.SetInt ("PlayerScore", score);
		// Re-reading after the write keeps saved_cash equal to what PlayerPrefs holds.
		game.model.general.saved_cash = PlayerPrefs.GetInt ("PlayerScore");
	}

	//Function to Show Game Cash In Title
	public void ShowGameCash()
	{
		// The score key defaults to 0 on a first run, so a new player sees 0.
		game.model.general.saved_cash = PlayerPrefs.GetInt ("PlayerScore");
		game.view.user_interface.gameplay.cash_text.text = game.model.general.saved_cash.ToString ();
	}

	//Functionality of the buttons through their names
	public void btnEvents(string name)
	{
		//Playing the click sound when a button is pressed
		game.controller.sound.buttonClick ();

		if (name == "Pause") {

			//Pause Button is pressed

			//Showing add on Pause button click
			if (PlayerPrefs.GetInt ("FirstCycle") == 1) {
				MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
			}

			Time.timeScale = 0f;

			//Switch to Pause game panel
			game.view.user_interface.activatingPanels (1);

			// Highlights the current steering choice on the pause panel; Steer must be a valid
			// index into steers and pressedSprites.
			game.view.user_interface.steers [PlayerPrefs.GetInt ("Steer")].GetComponent<Image> ().sprite = game.view.user_interface.pressedSprites [PlayerPrefs.GetInt ("Steer")];

			//Playing the Panel Sound
			game.controller.sound.PlayPanelsSound ();

			//Stop Camera Sound
			game.controller.sound.StopCameraSound();

			//Stop Cars Sound
			game.controller.sound.StopCarsSounds();

			//Stop Police Siren Sound
			game.controller.sound.StopPoliceSiren();
			
		} else if (name == "Resume") {

			//Resume Button is pressed

			Time.timeScale = 1f;
			// Panel 0 is the in-game HUD; activatingPanels hides every other panel at the same
			// time.
			game.view.user_interface.activatingPanels (0);

			//Stopping the Panel Sound
			game.controller.sound.StopPanelsSound ();

			//Play Camera Sound
			game.controller.sound.PlayCameraSound();

			//Play Cars Sounds
			game.controller.sound.PlayCarsSounds();
			
		} else if (name == "Next") {

			//Next Button is pressed
			LevelSelection.current_level++;
			// Next does not reset timeScale, so the reloaded scene depends on its own startup code
			// to set time again.
			Application.LoadLevel (Application.loadedLevel);
			
		} else if (name == "Restart") {

			//Restart Button is pressed
			Time.timeScale = 1f;
			Application.LoadLevel (Application.loadedLevel);
			
		} else if (name == "Home") {
			
			//Home Button is pressed to got to main menu
			Time.timeScale = 1f;
			// Time must be restored before a scene load, because timeScale persists across scenes.
			Application.LoadLevel ("main_menu");
			
		} else if (name == "RateUs") {
			
			//Rate Us Button is pressed
			AGameUtils.rateUsLink ();
			
			//Checker if like It button is pressed so make rate us not showing
			PlayerPrefs.SetInt ("RateUs", 1);
			
		} else if (name == "Game1") {
			
			//More Our Game Button is pressed
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.crazy.police.car.chase.escape");
			
		} else if (name == "Game2") {
			
			//More Our Game Button is pressed
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.real.truck.mechanic.simulator3d");
			
		} else if (name == "Game3") {
			
			//More Our Game Button is pressed
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.multilevel.smart.car.parking.simulator");
			
		} else if (name == "Dismiss") {
			
			//Dismiss Button to get off of like It or Broken Panel
			game.view.user_interface.RateUsDialogue.SetActive (false);

		} else if (name == "LikeIt") {
			
			//Like It Button is pressed
			PlayerPrefs.SetInt ("RateUs", 1);
			// LikeIt sets RateUs to 1 so LikeItDialogue never opens the dialogue again.
			game.view.user_interface.RateUsDialogue.SetActive (false);
			AGameUtils.rateUsLink();

		} else if (name == "Tilt") {
			
			//Tilt is pressed to set steering type
			SteerControlsSet (2);
			
		} else if (name == "Steering") {
			
			//Steering is pressed to set steering type
			SteerControlsSet (0);
			
		} else if (name == "Buttons") {
			
			//Buttons Steering is pressed to set steering type
			SteerControlsSet (1);
			
		}
	}

	// Function to set Steer controls according to value
	public void SteerControlsSet(int val)
	{
		// Saving first keeps the choice across scenes; OnEnable and Pause read it back by index.
		PlayerPrefs.SetInt ("Steer", val);

		// Exactly one control set is shown: the one whose index equals val; a val outside the
		// array hides them all.
		for(int x = 0; x < game.view.user_interface.steeringControls.Length; x++)
		{
			if (x == val) {
				
				game.view.user_interface.steeringControls [x].SetActive (true);

				game.view.user_interface.steers[x].gameObject.GetComponent<Image>().sprite = game.view.user_interface.pressedSprites[x];

			} else {
				
				game.view.user_interface.steeringControls [x].SetActive (false);

				// Unselected buttons show their disabled sprite to mark them as not chosen.
				game.view.user_interface.steers[x].gameObject.GetComponent<Image>().sprite = game.view.user_interface.steers[x].gameObject.GetComponent<Button>().spriteState.disabledSprite;
			}
		
		}
	}

	// Function to activate like It/Broken panel on levels 2 and 6
	public void LikeItDialogue()
	{
		// Only levels 2 and 6 may open the dialogue, and only while RateUs is still 0; every other
		// level hides it.
		if (game.model.general.selectedLevel == 2) {
			if (PlayerPrefs.GetInt ("RateUs") == 0) {
				game.view.user_interface.RateUsDialogue.SetActive (true);
			}
		} else if (game.model.general.selectedLevel == 6) {
			if (PlayerPrefs.GetInt ("RateUs") == 0) {
				game.view.user_interface.RateUsDialogue.SetActive (true);
			}
		} else {
			game.view.user_interface.RateUsDialogue.SetActive (false);
		}
	}

}
