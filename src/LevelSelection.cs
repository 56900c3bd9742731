/*
 * Runs the level selection screen. The PlayerPrefs key Level holds the highest unlocked index:
 * buttons above it show their first child, and clicking one of them opens the locked dialogue
 * instead of selecting it. Select stores an unlocked choice in the static current_level and loads
 * the car selection scene. The saved sound and music flags mute audio when set to 1.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelSelection : MonoBehaviour {

    public GameObject Levels;

    /// <summary>
    /// Static, so the choice outlives the scene change; LevelManager copies it when it starts.
    /// </summary>
    public static int current_level;

    public int levelPlayed;
    public int index;

    public GameObject LevelLockedDialogue;

    public GameObject ScrollView;

	public AudioSource ad;
	public AudioClip ac;

	void Start () {

		if (PlayerPrefs.GetInt ("FirstCycle") == 1) {

			MoPubAds.showAd (MoPubAds._interstitialOnStartId);

		}

        levelPlayed = PlayerPrefs.GetInt("Level");

        lockedLevels();

        index = levelPlayed;

        // index was just set to levelPlayed, so on start-up this path selects that level's button.
        if (index > levelPlayed)
        {
            if (!LevelLockedDialogue.activeSelf)
            {
                LevelLockedDialogue.SetActive(true);
            }
        }

        else
        {
           
			Levels.transform.GetChild(index).GetComponent<Button>().Select();
        }

        setRectTransform();


		if (PlayerPrefs.GetInt ("SoundSystem") == 1) {
			ad.mute = true;
		}

		if (PlayerPrefs.GetInt ("MusicSystem") == 1) {
			Camera.main.GetComponent<AudioSource> ().mute = true;
		}

    }

    public void Back()
    {

		ad.PlayOneShot (ac);

        Application.LoadLevel("main_menu");
    }

    void lockedLevels()
    {
        
        for(int i = 0; i < Levels.transform.childCount; i++)
        {
			// With levelPlayed 2, children 0 to 2 hide their first child and every later child
			// shows it.
			if (i <= levelPlayed)
            {
				Levels.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
            }

            else
            {
				Levels.transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
            }
        }
    }

    public  void Clicked(int val)
    {

		ad.PlayOneShot (ac);

        index = val;
        
        if (index > levelPlayed)
        {
            if(!LevelLockedDialogue.activeSelf)
            {
                LevelLockedDialogue.SetActive(true);
            }
        }

        else
        {
			Levels.transform.GetChild(index).GetComponent<Button>().Select();
        }
    }

    public void Select()
    {

        if (index <= levelPlayed)
        {
			current_level = index;

            Application.LoadLevel("car_selection");
        }
    }

    public void Okbtn()
    {

		ad.PlayOneShot (ac);


        LevelLockedDialogue.SetActive(false);

        // Resets to the highest unlocked level so that Clicked below selects a valid button.
        index = levelPlayed;

        setRectTransform();

        Clicked(index);
    }

    public void setRectTransform()
    {
        // Below level 5 the scroll view keeps its first offsets; from level 5 on, both offsets
        // shift left by 916.
        if (levelPlayed < 5)
        {
            ScrollView.GetComponent<RectTransform>().offsetMin = new Vector2(0, -12);
            ScrollView.GetComponent<RectTransform>().offsetMax = new Vector2(916, 5);
        }

        else
        {
            ScrollView.GetComponent<RectTransform>().offsetMin = new Vector2(-916, -12);
            ScrollView.GetComponent<RectTransform>().offsetMax = new Vector2(0, 5);
        }
    }

}
