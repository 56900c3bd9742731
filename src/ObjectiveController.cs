using UnityEngine;

/// <summary>
/// Fills the objective screen text for the selected level; objective and hint need an entry per
/// level index.
/// </summary>
public class ObjectiveController : GameElements {

	// Use this for initialization
	void Start () 
	{
		// show objective according to level from dictionary
		game.view.user_interface.ObjectiveText.text = game.model.general.objective[game.model.general.selectedLevel];
		game.view.user_interface.hint.text = game.model.general.hint[game.model.general.selectedLevel];
	}

	//Function to press ok button to start the game
	public void OkBtn()
	{
		//Play Button Click Sound
		game.controller.sound.buttonClick();

		//Continue Game after Objective Showing
		Time.timeScale = 1f;
		// Closing the objective is what starts play: time resumes and the HUD panel replaces the
		// objective panel.
		game.view.user_interface.activatingPanels (0);

		game.view.user_interface.ObjectiveScreen.SetActive (false);

		//Stop Panel Sound after Objective is Closed
		game.controller.sound.StopPanelsSound ();

		//Play Camera Sound
		game.controller.sound.PlayCameraSound ();
	}

}
