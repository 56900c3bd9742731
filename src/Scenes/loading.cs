/*
 * Builds the loading scene: a menu-music camera and a Loading component with a one-sprite image.
 */
using UnityEngine;

public static partial class Scenes {

	public static void loading()
	{
		MainCamera ("menu_music");

		Loading loading = Add<Loading> ("Loading");
		loading.loading = new Sprite[] { Sprite ("loading") };
		loading.loadingimg = Image ("LoadingImage", loading.transform, "loading");
	}

}
