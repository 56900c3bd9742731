/*
 * Runs one chase level. On start it applies the saved sound setting, aims the camera at the
 * gangster-tagged car, restores the steering choice and shows the play panel. Each frame it feeds
 * steering into the selected vehicle controller. The end states LevelComplete, Busted and TimeUp
 * each show an interstitial ad, play a result clip, switch the UI through activatingPanels and may
 * raise the rating dialogue, while btnEvents handles UI buttons by their name. Settings and
 * progress live in PlayerPrefs: SoundSystem 1 means muted, Steer holds the steering mode, Level
 * the highest unlocked level and PlayerScore the banked cash.
 */
using UnityEngine;
using UnityEngine.UI;
using EVP;

public class GameManager : MonoBehaviour 
{
	
	
	//Object for inhealing core game elements of players, can be easily changed in inspector

	private int saved_cash;
	private Text cash_text;
	public GameObject message;
	private Text newmessage;
	private int level;
	/// <summary>
	/// Cash reward for each level, indexed by level. Level 9 is handled as the last level below, so
	/// the ten entries cover indices 0 to 9.
	/// </summary>
	public int[] level_cash = new int[10];
	public Text total_cash;

	/// <summary>
	/// Switched by activatingPanels. From the calls here, 0 is gameplay, 1 pause, 2 level complete,
	/// 3 busted, 4 time up and 5 the panel shown after level 9.
	/// </summary>
	public GameObject[] panels;
	public VehicleController vc;
	/// <summary>
	/// Indexed by the Steer setting: 0 tilt, 1 steering wheel, 2 buttons, matching the Tilt,
	/// Steering and Buttons handlers.
	/// </summary>
	public GameObject[]steeringControls;

	public GameObject RateUsDialogue;
	public AudioSource ad;
	public AudioClip btnclick;
	public AudioClip levelComplete;
	public AudioClip levelFailed;
	public AudioClip Warning;
	public AudioClip TimeUp1;
	public GameObject dummy;

	void Awake(){
		
		// Loads the interstitial when the scene loads, so it is ready for the end-of-level
		// handlers and the pause button.
		MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);
	}

	void camActive()
	{
		Camera.main.GetComponent<VehicleCameraController> ().enabled = true;
	}

	// Use this for initialization
	void Start () 
	{
		dummy=GameObject.FindWithTag("gangster");
		if (PlayerPrefs.GetInt ("SoundSystem") == 1) {
			ad.mute = true;
			GameObject.FindWithTag ("police_audio").GetComponent<AudioSource> ().mute = true;
			GameObject.FindWithTag ("gangster").GetComponent<VehicleAudio> ().enabled = false;
			GameObject.FindWithTag ("objective_audio").GetComponent<AudioSource> ().enabled = false;
			GameObject.FindWithTag ("gangster_audio").SetActive (false);
			Camera.main.GetComponent<AudioSource> ().enabled = false;
		}

		// Time.timeScale carries over between scene loads, so a pause or time-up in a previous run
		// could otherwise leave this scene frozen.
		Time.timeScale = 1f;
		Camera.main.GetComponent<VehicleCameraController> ().enabled = false;
		Camera.main.GetComponent<VehicleCameraController> ().target = GameObject.FindWithTag ("gangster").GetComponent<Transform> ();//Find Gangster Car at Run Time
		// The camera controller stays off until its target is set and is switched on by camActive.
		// Invoke counts scaled time, which is why timeScale is set to 1 first.
		Invoke ("camActive", 1);//To activate VehicleCameraControl After 1 Second In Start
		// level indexes level_cash and is compared with the Level pref when the level completes.
		level = LevelManager.level;//reference to LevelManager for continuing current level.
		cash_text = GameObject.Find ("GameCash").GetComponent<Text> ();


		// The message object stays hidden until Busted writes its text.
		newmessage = message.GetComponent<Text> ();
		ShowGameCash ();
		message.SetActive (false); //to unactive message gameobject at game start up
		activatingPanels (0);
		// Re-applies the saved steering mode. If no mode was ever saved, GetInt returns 0, so tilt
		// is the default.
		SteerControlsSet (PlayerPrefs.GetInt ("Steer"));

	}

	// Update is called once per frame
	void Update () 
	{
		//In update steeering controls get assign to vehicleControler accroding to steeing type value
		if (PlayerPrefs.GetInt ("Steer") == 1) {

			// Mode 1 reads the wheel widget and mode 0 reads the accelerometer tilt. With mode 2
			// Update writes nothing, so steerInput comes only from btnSteerInput.
			vc.steerInput = steeringControls [1].GetComponent<SteeringWheel> ().GetClampedValue (); //steerInput: -1 to 1
		} else if (PlayerPrefs.GetInt ("Steer") == 0) {

			vc.steerInput = Input.acceleration.x;
		} 
			
	}

	//Save Cash every time you complete a level so you can buy new cars
	public void SaveGameCash()
	{
		saved_cash = PlayerPrefs.GetInt ("PlayerScore");
		// Example: PlayerScore 500 and level_cash[level] 300 stores 800. saved_cash keeps the
		// value from before the addition.
		int score = saved_cash + level_cash [level];
		PlayerPrefs.SetInt ("PlayerScore", score);
	}

	//Function to Show Game Cash In Title
	public void ShowGameCash()
	{
		saved_cash = PlayerPrefs.GetInt ("PlayerScore");
		cash_text.text = saved_cash.ToString ();

	}


	//Function after level completion
	public void LevelComplete(){

		//Showing Mopub Ad when level is finised
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);

		// When sound is on (0), this disables the gangster car and the police and camera audio, so
		// only the result clip is heard. When sound is muted they are already silent.
		if (PlayerPrefs.GetInt ("SoundSystem") == 0) {
			GameObject.FindWithTag ("gangster").SetActive (false);
			GameObject.FindWithTag ("police_audio").GetComponent<AudioSource> ().enabled = false;
			Camera.main.GetComponent<AudioSource> ().enabled = false;
		}

		ad.clip = levelComplete;
		ad.loop = false;
		GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().enabled = true;
		ad.Play ();

		// The unlock advances only when the finished level is the highest one unlocked. With Level
		// 3, finishing level 3 stores 4, while finishing level 1 leaves it at 3.
		if (PlayerPrefs.GetInt ("Level") == level) {
			PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level") + 1);
		}

		total_cash.text = "$" + level_cash [level];

		// The last level shows panel 5 instead of the normal completion panel.
		if (level == 9) {
			activatingPanels (5);
		} else {
			activatingPanels (2);
		}

		//RateUs Panel
		if (level == 2) {
			// The rating dialogue appears only after levels 2 and 6, and only until the RateUs or
			// LikeIt button sets RateUs to 1. On every other level it is hidden.
			if (PlayerPrefs.GetInt ("RateUs") == 0) {
				RateUsDialogue.SetActive (true);
			}
		} else if (level == 6) {
			if (PlayerPrefs.GetInt ("RateUs") == 0) {
				RateUsDialogue.SetActive (true);
			}
		} else {
			RateUsDialogue.SetActive (false);
		}
		
	}

	public void Busted(){

		//Showing Mopub Ad when level is finised
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
	
		if (PlayerPrefs.GetInt ("SoundSystem") == 0) {
			GameObject.FindWithTag ("gangster").SetActive (false);
			GameObject.FindWithTag ("police_audio").GetComponent<AudioSource> ().enabled = false;
			GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().enabled = false;
		}

		ad.clip = levelFailed;
		ad.loop = false;
		GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().enabled = true;
		ad.Play ();

		//announce to players that they failed in current level.
		message.SetActive (true);
		newmessage.text = "Busted";

		activatingPanels (3);

		//RateUs Panel
		if (level == 2) {
			if (PlayerPrefs.GetInt ("RateUs") == 0) {
				RateUsDialogue.SetActive (true);
			}
		} else if (level == 6) {
			if (PlayerPrefs.GetInt ("RateUs") == 0) {
				RateUsDialogue.SetActive (true);
			}
		} else {
			RateUsDialogue.SetActive (false);
		}
		
	}
	//End Level Scenario Functions---------------------------------


	public void TimeUp(){

		//Showing Mopub Ad when level is finised
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);

		if (PlayerPrefs.GetInt("SoundSystem")==0) {
			GameObject.FindWithTag ("police_audio").GetComponent<AudioSource> ().enabled = false;
			GameObject.FindWithTag ("gangster").SetActive (false);
		}
		ad.clip= levelFailed;
		ad.loop = false;
		Camera.main.GetComponent<AudioSource> ().enabled = true;
		ad.Play ();
			
		// Freezes gameplay behind the time-up panel. Restart and Home set timeScale back to 1.
		Time.timeScale = 0f;
		activatingPanels (4);
		//RateUs Panel
		if (level == 2) {
			if (PlayerPrefs.GetInt ("RateUs") == 0) {
				RateUsDialogue.SetActive (true);
			}
		} else if (level == 6) {
			if (PlayerPrefs.GetInt ("RateUs") == 0) {
				RateUsDialogue.SetActive (true);
			}
		} else {
			RateUsDialogue.SetActive (false);
		}
	}

	//Functionality of the buttons through their names
	public void btnEvents(string name)
	{
		// The click plays for every name, including names that match no branch and otherwise do
		// nothing.
		ad.PlayOneShot (btnclick);

		if (name == "Pause") {
			
			// Pause freezes time and silences the car, police and camera audio. Resume and
			// PauseExit undo these same steps.
			Time.timeScale = 0f;
			activatingPanels (1);
			//Showing Mopub Ad when game is paused

			MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
			GameObject.FindWithTag ("gangster").GetComponent<VehicleAudio> ().enabled = false;
			GameObject.FindWithTag ("police_audio").GetComponent<AudioSource> ().enabled = false;
			GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().enabled = false;
			if (PlayerPrefs.GetInt ("SoundSystem") == 0) {
				// When sound is on, the objective source is enabled while the game is paused.
				GameObject.FindWithTag ("objective_audio").GetComponent<AudioSource> ().enabled = true;
			}
		
		} else if (name == "Resume") {
			
			Time.timeScale = 1f;
			activatingPanels (0);
			if (PlayerPrefs.GetInt ("SoundSystem") == 0) {
				GameObject.FindWithTag ("gangster").GetComponent<VehicleAudio> ().enabled = true;
				GameObject.FindWithTag ("police_audio").GetComponent<AudioSource> ().enabled = true;
				GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().enabled = true;
			}
			GameObject.FindWithTag ("objective_audio").GetComponent<AudioSource> ().enabled = false;
		} else if (name == "Next") {
			LevelSelection.current_level ++;
			// Reloads the current scene after advancing LevelSelection.current_level.
			Application.LoadLevel (Application.loadedLevel);
		} else if (name == "Restart") {
			Time.timeScale = 1f;
			Application.LoadLevel (Application.loadedLevel);
		} else if(name == "Home"){
			Time.timeScale = 1f;

			// Scene index 0 in the build list is loaded.
			Application.LoadLevel (0);
		}
		else if (name == "RateUs") {
			AGameUtils.rateUsLink ();
			PlayerPrefs.SetInt ("RateUs", 1);
		}
		else if (name == "Game1") {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=org.example.bus.mechanic.auto.repair.workshop");

		}
		else if (name == "Game2") {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=org.example.multilevel.car.parking.crane.simulator3d");

		}
		else if (name == "Game3") {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=org.example.offroad.monster.truck.simulator3d");

		}
		else if (name == "Dismiss") {
			RateUsDialogue.SetActive (false);
		}
		else if (name == "LikeIt") {
			PlayerPrefs.SetInt ("RateUs", 1);
			RateUsDialogue.SetActive (false);
			AGameUtils.rateUsLink ();
		}
		else if (name == "PauseExit") {
			Time.timeScale = 1f;
			activatingPanels (0);
			if (PlayerPrefs.GetInt ("SoundSystem") == 0) {
				GameObject.FindWithTag ("gangster").GetComponent<VehicleAudio> ().enabled = true;
				GameObject.FindWithTag ("police_audio").GetComponent<AudioSource> ().enabled = true;
				GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().enabled = true;
			}
			GameObject.FindWithTag ("objective_audio").GetComponent<AudioSource> ().enabled = false;
		} else if (name == "Tilt") {
			SteerControlsSet (0);
		}else if (name == "Steering") {
			SteerControlsSet (1);
		}else if (name == "Buttons") {
			SteerControlsSet (2);
		}
	}

	//function to switch panels of GUI

	public void activatingPanels(int val)
	{
		// Afterwards only the panel at val is active. A val outside 0 to Length-1 hides every
		// panel.
		for (int x = 0; x < panels.Length; x++)
		{
			if (x == val) {
				panels [x].SetActive (true);
				
			} else {
				panels [x].SetActive (false);
			}
		}
	}

	// Function to Select Steering Controls
	public void SteerControlsSet(int val)
	{
		// Saved first, so Update reads the new mode on the next frame.
		PlayerPrefs.SetInt ("Steer", val);

		for(int x = 0; x < steeringControls.Length; x++)
		{
			if (x == val) {
				
				steeringControls [x].SetActive (true);


			} else {
				
				steeringControls [x].SetActive (false);
			}

		}
	}

	public void inputControls(int val)
	{
		vc.throttleInput = val;
	}

	/// <summary>
	/// Replaces the controller that receives all steering, throttle and handbrake input.
	/// </summary>
	public void SetSelectedVehicle(VehicleController vcon)
	{
		vc = vcon;
	}

	public void btnSteerInput(int val)
	{
		vc.steerInput = val;

	}

	public void HandBrake(int val)
	{
		vc.handbrakeInput = val;
	}
}
