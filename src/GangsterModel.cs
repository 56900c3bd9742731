/*
 * Holds the gangster target transform and an array of vehicle controllers.
 */
using UnityEngine;

public class GangsterModel : GameElements {

	public Transform target;
	public EVP.VehicleController[] vc;

}
