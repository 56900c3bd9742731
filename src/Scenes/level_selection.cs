/*
 * Builds the level selection scene: a menu-music camera and a LevelSelection component with its
 * click sound. A scroll view holds ten level buttons, each with a lock image, and a level-locked
 * dialog starts hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes {

	public static void level_selection()
	{
		MainCamera ("menu_music");

		LevelSelection selection = Add<LevelSelection> ("LevelSelection");
		selection.ad = ClickSource (selection.gameObject);
		selection.ac = Clip ("ac");
		selection.ScrollView = Add<RectTransform> ("ScrollView", selection.transform).gameObject;
		selection.Levels = Add ("Levels", selection.ScrollView.transform);

		// Each level button's child 0 is its lock
		for (int i = 1; i <= 10; i++) {
			Button level = Button ("Level" + i, selection.Levels.transform, "level" + i);
			Image ("Lock" + i, level.transform, "lock");
		}

		selection.LevelLockedDialogue = Image ("LevelLockedDialogue", selection.transform, "level_locked", false).gameObject;
	}

}
