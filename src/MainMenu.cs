/*
 * Drives the main menu. On the first cycle, Awake prepares the banner and the start interstitial,
 * and Start then shows them. Start also hides btn when RemoveAds is 1, opens panel 0 and applies
 * the saved sound and music flags. Buttons route through BtnEvents by name string, which switches
 * panels, toggles flags or loads the level selection scene. SteerControlsSet saves the steering
 * choice and highlights its button.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

    public GameObject[] panels;

    public GameObject[] steeringControls;

    public AudioSource ad;
    public AudioClip ac;

	public Sprite sound_on;
	public Sprite sound_off;

	public Sprite[] pressedSprites;

	public Sprite music_on;
	public Sprite music_off;

	public GameObject soundButton;
	public GameObject musicButton;

    public GameObject btn;

    void Awake () {

        // Runs in Awake so the ad is already requested when Start tries to show it.
        if (PlayerPrefs.GetInt("FirstCycle") == 1)
        {

            //Init Banner 
            MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);

            //Load Ad On Start For First Time Run
            MoPubAds.loadAd(MoPubAds._interstitialOnStartId);

        }

    }

	// Use this for initialization
	void Start () {
        if(PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            btn.SetActive(false);
        }

        activatingPanels (0);

		if (PlayerPrefs.GetInt ("FirstCycle") == 1) {

			//Show Banner on Start First Time
			MoPubAds.showBanner();

            //Show Ad After Still Not Loaded
            MoPubAds.showAd(MoPubAds._interstitialOnStartId);
		}

		AGameUtils.initAnalytics();


		// For both SoundSystem and MusicSystem, 1 means muted, and 0 or an unset key means on.
		if (PlayerPrefs.GetInt ("SoundSystem") == 1) {

			soundButton.GetComponent<Image> ().sprite = sound_off;
			ad.mute = true;

		} else {
			soundButton.GetComponent<Image> ().sprite = sound_on;

		}

		if (PlayerPrefs.GetInt ("MusicSystem") == 1) {

			musicButton.GetComponent<Image> ().sprite = music_off;
			Camera.main.GetComponent<AudioSource> ().mute = true;

		} else {

			musicButton.GetComponent<Image> ().sprite = music_on;
		}
    }
	
    public void BtnEvents(string name)
    {

		ad.PlayOneShot (ac);

        // Button handlers pass a name; a string that matches no branch still plays the click but
        // does nothing else.
        if (name == "Play")
        {
            Application.LoadLevel("level_selection");
        }

		else if(name == "RateUs") {

			AGameUtils.rateUsLink (); 
		}

		else if(name == "MoreApp") {

			AGameUtils.moreAppsLink (); 
		}
			
		else if(name == "Game1") {

			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.one");
		}

		else if(name == "Game2") {

			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.two");
		}

		else if(name == "Game3") {

			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.three");
		}

		else if (name == "Settings")
        {
            activatingPanels(1);

            // Steer reads as 0 when unset, so the first steering control is highlighted on a first
            // run.
            steeringControls[PlayerPrefs.GetInt("Steer")].GetComponent<Image>().sprite = pressedSprites[PlayerPrefs.GetInt("Steer")];

        }

        else if (name == "Exit")
        {
            activatingPanels(2);


            if (PlayerPrefs.GetInt("FirstCycle") == 1)
            {

                //Show Ad After Still Not Loaded
                MoPubAds.showAd(MoPubAds._interstitialOnStartId);
            }

        }

        else if (name == "Yes")
        {
            Application.Quit();
        }

        else if (name == "No")
        {
            activatingPanels(0);
        }

        else if (name == "Cross")
        {
            activatingPanels(0);
        }

		else if (name == "Sounds") {

			// Toggles between 0 and 1; a stored value other than these matches neither branch and
			// leaves the setting unchanged.
			if (PlayerPrefs.GetInt ("SoundSystem") == 0) {
				PlayerPrefs.SetInt ("SoundSystem", 1);
				soundButton.GetComponent<Image> ().sprite = sound_off;
				ad.mute = true;
			}

			else if (PlayerPrefs.GetInt ("SoundSystem") == 1) {

				PlayerPrefs.SetInt ("SoundSystem", 0);
				soundButton.GetComponent<Image> ().sprite = sound_on;
				ad.mute = false;
			}
		}

		else if (name == "Music") {

			// Same toggle for music, but it mutes the main camera's AudioSource instead of ad.
			if (PlayerPrefs.GetInt ("MusicSystem") == 0) {
				PlayerPrefs.SetInt ("MusicSystem", 1);
				musicButton.GetComponent<Image> ().sprite = music_off;
				Camera.main.GetComponent<AudioSource> ().mute = true;
			}

			else if (PlayerPrefs.GetInt ("MusicSystem") == 1) {

				PlayerPrefs.SetInt ("MusicSystem", 0);
				musicButton.GetComponent<Image> ().sprite = music_on;
				Camera.main.GetComponent<AudioSource> ().mute = false;
			}
		}
    }

    void activatingPanels(int val)
    {
		// Only panels[val] is shown: with three panels and val 1, only panels[1] is active, and an
		// out-of-range val hides them all.
		for (int i = 0; i < panels.Length; i++) {

			if (i == val) {

				panels [i].SetActive (true);
			} else {
				panels [i].SetActive (false);
			}
		}
    }
	    
    public void SteerControlsSet(int val)
    {
		ad.PlayOneShot (ac);

        // Saved first so that the loop below reads back the new value.
        PlayerPrefs.SetInt("Steer", val);

        for (int i = 0; i < steeringControls.Length; i++){
         
            if(i == PlayerPrefs.GetInt("Steer"))
            {
                steeringControls[i].GetComponent<Image>().sprite =  pressedSprites[i];
            }
            else
            {
                // Unselected controls take their Button's disabled sprite as their unpressed look.
                steeringControls[i].GetComponent<Image>().sprite = steeringControls[i].GetComponent<Button>().spriteState.disabledSprite;
            }
        }
    }
}
