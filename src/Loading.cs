/*
 * At start, hides the banner ad and begins loading the gameplay scene asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour {

	public Sprite[] loading;
    public Image loadingimg;

    // Use this for initialization
    void Start()
    {
		

		MoPubAds.hideBanner ();
        Application.LoadLevelAsync("gameplay");
    }

}
