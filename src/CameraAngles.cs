/*
 * Holds an array of camera transforms; GangsterCars keeps one CameraAngles per car.
 */
using UnityEngine;

public class CameraAngles : GameElements {

	#region Fields
	public Transform[] cam;
	#endregion

}
