/*
 * Holds the player car objects, indexed elsewhere by selectedCar, together with their camera sets
 * and lights.
 */
using UnityEngine;


public class GangsterCars : GameElements {

	public GameObject[] car;
	public  CameraAngles[] allCameras;
    public GameObject[] BackLights;
    public GameObject[] ReverseLights;

}
