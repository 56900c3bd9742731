using UnityEngine;

/// <summary>
/// Plays, stops and mutes the game's audio sources held in game.model.sounds.
/// </summary>
public class SoundController : GameElements {

	// Use this for initialization

	void Start () 
	{
		// Panel music starts at once because the objective screen opens with the scene.
		game.controller.sound.PlayPanelsSound ();
	}

	//Play Shutter Open/Close sound
	public void PlayShutterSound()
	{
		game.model.sounds.ShutterSource.clip = game.model.sounds.ShutterOpenClose;
		game.model.sounds.ShutterSource.Play ();

	}

	//Stop Shutter Panel Sound
	public void StopShutterSound()
	{
		game.model.sounds.ShutterSource.Stop ();
	}

	//Play Message (Pause/Next) Panel Sound
	public void PlayPanelsSound()
	{
		game.model.sounds.PanelsSource.clip = game.model.sounds.PauseMenu;
		game.model.sounds.PanelsSource.Play ();
		
	}

	//Stop Message Panel Sound
	public void StopPanelsSound()
	{
		game.model.sounds.PanelsSource.Stop ();
	}

	//Play Level Complete Sound
	public void PlayLevelCompleteSound()
	{
		// Level complete and failed share LevelsSource, so playing one replaces the other.
		game.model.sounds.LevelsSource.clip = game.model.sounds.LevelComplete;
		game.model.sounds.LevelsSource.Play ();
	}

	//Play Level Fail Sound
	public void PlayLevelFailSound()
	{
		game.model.sounds.LevelsSource.clip = game.model.sounds.LevelFailed;
		game.model.sounds.LevelsSource.Play ();
	}
  
	//Play Police Siren Sound
	public void PlayPoliceSiren()
	{
		game.model.sounds.PoliceSource.clip = game.model.sounds.PoliceSiren;
		game.model.sounds.PoliceSource.Play ();
	}

	//Stop Police Siren Sound
	public void StopPoliceSiren()
	{
		game.model.sounds.PoliceSource.Stop ();
	}

	//Mute All Sources
	public void MuteAllSources()
	{
		game.model.sounds.LevelsSource.mute = true;
		game.model.sounds.PoliceSource.mute = true;
		game.model.sounds.ShutterSource.mute = true;
		game.model.sounds.ButtonSource.mute = true;
		MuteCarsSounds ();
	}

	//Stop Camera Sound
	public void StopCameraSound()
	{
		game.model.sounds.CameraSource.Stop ();
	}

	//Play Camera Sound
	public void PlayCameraSound()
	{
		game.model.sounds.CameraSource.Play ();
	}

	//Stop Cars Sounds
	public void StopCarsSounds()
	{
		//Set Childer In
		for (int x = 0; x < game.model.sounds.CarsAudioSources[game.model.general.selectedCar].transform.childCount; x++) {
			// Disabling the selected car's child sources silences every engine sound it holds;
			// PlayCarsSounds re-enables them.
			game.model.sounds.CarsAudioSources [game.model.general.selectedCar].transform.GetChild (x).GetComponent<AudioSource> ().enabled = false;
		}
	}

	//Play Cars Sounds
	public void PlayCarsSounds()
	{
		//Set Childer In
		for (int x = 0; x < game.model.sounds.CarsAudioSources[game.model.general.selectedCar].transform.childCount; x++) {
			game.model.sounds.CarsAudioSources [game.model.general.selectedCar].transform.GetChild (x).GetComponent<AudioSource> ().enabled = true;
		}
	}

	//Mute Cars Sounds
	public void MuteCarsSounds()
	{
		//Set Childer In
		for (int x = 0; x < game.model.sounds.CarsAudioSources[game.model.general.selectedCar].transform.childCount; x++) {
			// Muting, unlike disabling, survives later Play and enable calls, so the sound-off
			// setting holds after resume.
			game.model.sounds.CarsAudioSources [game.model.general.selectedCar].transform.GetChild (x).GetComponent<AudioSource> ().mute = true;
		}

	}

	//Play Button Click Sound
	public void buttonClick()
	{
		// PlayOneShot lets rapid clicks overlap without cutting off the clip.
		game.model.sounds.ButtonSource.PlayOneShot (game.model.sounds.btnClick);
	}


	//Mute Background Panel Sound
	public void MutePanelsSound()
	{
		game.model.sounds.PanelsSource.mute = true;
	}
}
