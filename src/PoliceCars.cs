using UnityEngine;

/// <summary>
/// DoorTrigger reads car and childWithPhysics with the same index.
/// </summary>
public class PoliceCars : GameElements {

	public GameObject[] car;
    public GameObject[] childWithPhysics;

}
