/*
 * Holds audio sources and clips for the objective screen, pause menu, level end, shutter, siren
 * and buttons, plus objects that carry per-car audio sources.
 */
using UnityEngine;


public class SoundModel : GameElements {

    public AudioSource CameraSource;
    public AudioSource PoliceSource;
    public AudioSource PanelsSource;
    public AudioSource LevelsSource;
    public AudioSource ShutterSource;
    public AudioSource ButtonSource;

    public AudioClip ObjectiveScreen;
    public AudioClip PauseMenu;
    public AudioClip LevelComplete;
    public AudioClip LevelFailed;
    public AudioClip ShutterOpenClose;
    public AudioClip PoliceSiren;
    public AudioClip btnClick;

    public GameObject[] CarsAudioSources;

}
