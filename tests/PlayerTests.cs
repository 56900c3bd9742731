/*
 * Runs a whole session as a script of one command per line through Player.Run, from the main menu
 * through the first level and back home. It then checks the reward, the stored Level, and the
 * messages printed for an unknown object and an unknown command.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest {

	[Fact]
	public void OneSessionPlaysFromTheMenuThroughALevelAndBackHome()
	{
		Player.Run (new StringReader (string.Join ("\n",
			"click MainMenu.BtnEvents Play",
			"click LevelSelection.Select",
			"click CarSelection.select",
			"click ObjectiveController.OkBtn",
			"wheel 50",
			"enter DoorTrigger",
			"wait 1",
			"enter EndPoint",
			"wait 7",
			"show",
			"click GeneralControllers.btnEvents Home",
			"enter Nowhere",
			"drive",
			"show")));

		string text = output.ToString ();
		Assert.Contains ("LevelCompletePanel: image LevelCompletePanel", text);
		Assert.Contains ("LevelCompleteCash: \"500\"", text);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		Assert.Contains ("No active object named Nowhere", text);
		Assert.Contains ("Unknown command drive", text);
		// The last show dump must list the main_menu scene just before its Main Camera entry.
		Assert.EndsWith ("[main_menu]", text.Substring (0, text.LastIndexOf ("\n  Main Camera")).TrimEnd ());
	}

}
