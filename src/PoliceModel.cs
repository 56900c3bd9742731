/*
 * Holds the police car transforms, the agentTarget chased by PoliceCarChase, and the isRotation
 * flag.
 */
using UnityEngine;

public class PoliceModel : GameElements {

	public Transform[] PoliceCar;
	public Transform agentTarget;
	public bool isRotation;

}
