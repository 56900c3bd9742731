/*
 * Sets up the level's police. It enables one station for each police starting position, points the
 * shared agent target at the first child of the selected gangster car and sets isRotation.
 * activatePoliceCars turns on the car that belongs to a named station.
 */
using UnityEngine;

public class PoliceController : GameElements {

	// Use this for initialization
	void Start () 
	{
		activateStations ();
		setAgentTarget ();
		game.model.police.isRotation = true;
	}

	// Function to activate the Police Car of the given station
	public void activatePoliceCars(string name)
	{
		// Station1 to Station5 map to cars 0 to 4. Any other name changes nothing.
		switch (name) {
		case "Station1":
			game.view.police_car.car [0].SetActive (true);
			break;
		case "Station2":
			game.view.police_car.car [1].SetActive (true);
			break;
		case "Station3":
			game.view.police_car.car [2].SetActive (true);
			break;
		case "Station4":
			game.view.police_car.car [3].SetActive (true);
			break;
		case "Station5":
			game.view.police_car.car [4].SetActive (true);
			break;

		}



	}

	// Function to activate Station according to Level
	void activateStations()
	{
		// Example: three police positions and five stations turn on stations 0 to 2 and turn off 3
		// and 4.
		for(int x = 0; x < game.view.police_station.station.Length; x++){
			if (x < game.view.levels.startingPosition.PolicePositions.Length) {
				game.view.police_station.station [x].SetActive (true);
			} else {
				game.view.police_station.station [x].SetActive (false);
			}
		}
	}

	void setAgentTarget(){
		game.model.police.agentTarget = game.view.gangster_car.car [game.model.general.selectedCar].transform.GetChild(0).GetComponent<Transform> ();
		
	}

}
