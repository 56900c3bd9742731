using UnityEngine;

/// <summary>
/// DoorTrigger and EndPoint stop and resume car by the index of the level's police positions.
/// </summary>
public class PoliceCars : GameElements {

	public GameObject[] car;
    public GameObject[] childWithPhysics;

}
