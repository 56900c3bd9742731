/*
 * Holds the scene's controller references, reached elsewhere through game.controller, as with the
 * Busted call.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameController : GameElements {
	public GeneralControllers general;
	public SoundController sound;
	public UIController ui;
	public LevelController level;
	public GangsterController gangster;
	public PoliceController police;
	public CameraController camera;
	public TimeController time;
}
