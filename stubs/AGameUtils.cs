// Stand-in for the store and analytics helper (AGameUtils): the store links open through
// Application.OpenURL; there is no analytics service, so starting it prints.
using UnityEngine;

public static class AGameUtils
{
	public static void rateUsLink()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
	}

	public static void moreAppsLink()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example");
	}

	public static void initAnalytics()
	{
		Debug.Log("Analytics: started");
	}
}
