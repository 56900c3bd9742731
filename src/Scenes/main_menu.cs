/*
 * Builds the main menu scene: a menu-music camera and a MainMenu component with its click sound.
 * It has three panels (menu, settings, exit), three steering choices on the settings panel with
 * their pressed sprites, and sound, music and remove-ads buttons.
 */
using UnityEngine;

public static partial class Scenes {

	public static void main_menu()
	{
		MainCamera ("menu_music");

		MainMenu menu = Add<MainMenu> ("MainMenu");
		menu.ad = ClickSource (menu.gameObject);
		menu.ac = Clip ("ac");

		menu.panels = Panels (menu.transform, "MenuPanel", "SettingsPanel", "ExitPanel");
		Transform menuPanel = menu.panels [0].transform;

		menu.steeringControls = SteeringButtons (menu.panels [1].transform, new string[] { "Wheel", "Buttons", "Tilt" }, out menu.pressedSprites);

		menu.sound_on = Sprite ("sound_on");
		menu.sound_off = Sprite ("sound_off");
		menu.music_on = Sprite ("music_on");
		menu.music_off = Sprite ("music_off");
		// Both toggle buttons start on their "on" sprites; the off sprites are kept on the menu
		// for switching.
		menu.soundButton = Button ("SoundButton", menuPanel, "sound_on").gameObject;
		menu.musicButton = Button ("MusicButton", menuPanel, "music_on").gameObject;
		menu.btn = Button ("RemoveAdsButton", menuPanel, "remove_ads").gameObject;
	}

}
