/*
 * When the gangster-tagged car enters, asks the police controller to activate cars by this
 * object's name.
 */
using UnityEngine;

public class Station : GameElements {

	public void OnTriggerEnter (Collider other)
	{
		if (other.tag == "gangster") {
            game.controller.police.activatePoliceCars(name);
		}
	}
	
}
