using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Cars are bought strictly in order. PlayerPrefs "Car" holds the highest owned index, so cars 0 to
/// Car are owned.
/// </summary>
public class CarSelection : MonoBehaviour {
	public GameObject[] cars, cars_view;        // Storing Cars
	public int[] car_price;                     // Storing Prices Of Cars
	public int curr_car;                        // Holding Current Car
	private int index;                          // For Purchasing Cars
	public GameObject[] uiBtn;                  // 0 Select Button 1 Purchase Button
	public int current_Cash;                    // Cash Money 
	public Text cash_text;                      // Money Text
	public Text purchase_price;                 // Price Text
	public static int selected_car;             // Selected Car 
	public GameObject sideCars;                 // Parent Object To Locking / Unlocking
	public GameObject RequiredCashBar;          // Required Cash For The Next Purchase

	public AudioSource ad;                      // Mainmenu Sounds
	public AudioClip ac;                        // Clicking Sounds

	void Start () {
		// 1 means muted. A missing key reads 0, so sound starts on.
		if(PlayerPrefs.GetInt ("SoundSystem") == 1)      // 0 Unmute / 1 Mute
		{
			ad.mute = true;                              // Muting UI Sounds
		}
		if(PlayerPrefs.GetInt ("MusicSystem") == 1)      // 0 Unmute / 1 Mute
		{
			Camera.main.GetComponent<AudioSource> ().mute = true;   // Muting BackgroundMusic
		}

		// The interstitial shows only when FirstCycle is 1. A missing key reads 0 and shows none.
		if(PlayerPrefs.GetInt("FirstCycle")==1)
		{
			MoPubAds.showAd (MoPubAds._interstitialOnStartId);
		}

		curr_car = PlayerPrefs.GetInt ("Car");         // Getting Current Car From Player Preference
		VehicleSideSelection (curr_car);               // Setting Vehicle Side Selection
		current_Cash = PlayerPrefs.GetInt ("PlayerScore");  // Getting User Cash
		// index is the car on show. It starts at the owned car so Buy starts hidden.
		index = curr_car;                              // Initiating index to current car
		lockingUnlocking (curr_car);                   // Locking Unlocking functions
		lockedCars ();                                 // Locking Unlocking functions  [All locks locked/unlockedCars]
		cash_text.text = current_Cash.ToString ();     // Updating Text
		// car_price needs an entry for every car index, or this throws.
		purchase_price.text = car_price [index].ToString ();  // PriceTexst
	
	}

	// In Add Car Screen 
	void activateDeactivateThePriceBar ()
	{
		// Locking/Unlocking BlackBackground Price Bar
		if(index > PlayerPrefs.GetInt("Car")) {	RequiredCashBar.SetActive (true);	}else{ RequiredCashBar.SetActive (false); }
	}

	// Locking Car And Setting Active Car
	public void VehicleSideSelection (int val)
	{
		/*
		 *loops through cars that are added
		 */
		ad.PlayOneShot (ac);
		// cars_view must have at least as many entries as sideCars has children.
		for (int i = 0; i < sideCars.transform.childCount; i++) {

			if (i == val) {
				// Unlocked Car
				sideCars.transform.GetChild (i).GetChild (0).gameObject.SetActive (true);
				cars_view [i].SetActive (true);
				activateDeactivateThePriceBar ();
			} else {
				// Locked Car
				sideCars.transform.GetChild (i).GetChild (0).gameObject.SetActive (false);
				cars_view [i].SetActive (false);
			}
			index = val;
		}
		index = val;
		lockingUnlocking (index);
		PurchasePrice (index);
	}

	// Finding Purchase Price for Selected Car
	public void PurchasePrice (int val)
	{
		for (int i = 0; i < cars.Length; i++) {
			if (i == val) {
				purchase_price.text = car_price [i].ToString ();
			}
		}		
	}

	// Locking and Unlocking Cars 
	void lockedCars ()
	{
		for (int i = 0; i < sideCars.transform.childCount; i++) {
			// Cars up to index are unlocked
			// and the rest are locked
			if (i <= index) {
				sideCars.transform.GetChild (i).GetChild (1).gameObject.SetActive (false);
			} else {
				sideCars.transform.GetChild (i).GetChild (1).gameObject.SetActive (true);
			}
		}
	}

	// Purchase Check 
	void lockingUnlocking (int val)
	{
		// The price bar shows only for a car beyond the stored owned one.
		activateDeactivateThePriceBar ();
		for (int i = 0; i < cars.Length; i++) {
			if (i == val) {
				if (i == curr_car) {
					uiBtn [0].SetActive (true);   // Select
					uiBtn [1].SetActive (false);  // buy false
				} else if (i < curr_car) {
					uiBtn [0].SetActive (true);   // Select
					uiBtn [1].SetActive (false);  // buy false
				}
				else if (i > curr_car)            // Check for next car  
				{
					// A car beyond the owned one needs cash at least equal to its price before any
					// button appears.
					if (car_price [val] <= current_Cash) {
						// Only the next car in line can be bought. Affordable cars further along
						// show neither Select nor Buy.
						if (curr_car + 1 == index) {   // Next Car In Line Selected
							uiBtn [0].SetActive (false);  // select
							uiBtn [1].SetActive (true);   // buy
						} else {
							uiBtn [0].SetActive (false);   // select
							uiBtn [1].SetActive (false);   // buy can't unlock
						}
						Debug.Log ("Car Index = " + val.ToString ());
					} else {                             // If Cash Is Less than the Price  
						uiBtn [0].SetActive (false);      // Select
						uiBtn [1].SetActive (false);      // buy
					}
				}
			}
		}
	}

	//if buy not yet done 
	void activatingUiBtns(int val)
	{
		for (int i = 0; i < uiBtn.Length; i++) {
			if (i == val) {
				uiBtn [i].SetActive (true);
			} else {
				uiBtn [i].SetActive (false);
			}
		}
	}

	//unlock the cars
	public void Unlock ()
	{
		ad.PlayOneShot (ac);      // Getting UI SFX
		// index is the car on show, which the Buy button limits to curr_car + 1 with enough cash.
		// Example: cash 5000, price 3000 leaves 2000.
		current_Cash -= car_price [index];     // Deducting Cash
		cash_text.text = current_Cash.ToString ();    // Updating Cash Textq
		PlayerPrefs.SetInt ("PlayerScore", current_Cash);   // Updating Players Socre To PlayerPrefs
		// The stored Car and curr_car both start from the same value, so adding one to each keeps
		// them equal.
		PlayerPrefs.SetInt ("Car", (PlayerPrefs.GetInt ("Car") + 1));  // Making Car Unlocked
		curr_car++;                             // Updating The Current Car
		lockingUnlocking (curr_car);            // Setting [SELECT]/[UNLOCK] Buttons
		lockedCars ();                          // Updating Locks/unlocks 
	}

	// Start Game
	public void select ()
	{                                      
		ad.PlayOneShot (ac);
		// A static field outlives the scene load below, so the next scene can read it.
		selected_car = index;
		Application.LoadLevel ("loading");  // Loading Scene
	}

	// Back
	public void Back ()
	{
		ad.PlayOneShot (ac);                // Playing Audio
		Application.LoadLevel("level_selection");     // Level Selctiom
	}
}
