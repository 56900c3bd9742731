/*
 * Holds the array of police station objects.
 */
using UnityEngine;

public class PoliceStations : GameElements {

	public GameObject[] station;

}
