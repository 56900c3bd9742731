/*
 * Root object holding the model, view and controller that GameElements.game finds by type.
 */
using UnityEngine;

public class PoliceGame : MonoBehaviour {

	public GameModel model;
	public GameView view;
	public GameController controller;
}
