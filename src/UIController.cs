using UnityEngine;

public class UIController : GameElements {

	// Use this for initialization
	void Start () 
	{
		setTheActiveCarInMap ();
	}

	//Function to set target of mini map to the gangster/regard car
	void setTheActiveCarInMap()
	{
		// The mini map follows the car the player selected.
		game.view.mini_map.m_Target = game.view.gangster_car.car [game.model.general.selectedCar];
	}
}
