using UnityEngine;

/// <summary>
/// Lays out the selected level: shows its geometry, places the player and police cars, then sets
/// speeds by difficulty band.
/// </summary>
public class LevelController : GameElements {

	// Use this for initialization
	void Start () 
	{
		// The level must be active first, since the starting points read next belong to it.
		activateSelectedLevel ();
		setLevelStartingPositionOfGangsterCar ();
		setLevelStartingPositionOfAllPoliceCars ();
		setCarSpeedsAccordingToLevel ();
	}

	// Function to Activate Selected Level when Game is Started
	void activateSelectedLevel()
	{
		for (int x = 0; x < game.view.levels.level.Length; x++)
		{
			if (x == game.model.general.selectedLevel) {
				game.view.levels.level [x].SetActive (true);
				
			} else {
				game.view.levels.level [x].SetActive (false);
			}
		}
	
	}

	// Function to Set starting point of Gangster Car of Selected Level

	void setLevelStartingPositionOfGangsterCar()
	{
		game.model.gangster.target.transform.position = game.view.levels.startingPosition.StartingPoint.transform.position;
		game.model.gangster.target.transform.rotation = game.view.levels.startingPosition.StartingPoint.transform.rotation;
		
	}

	// Function to Set starting point of Police Cars of Selected Level

	void setLevelStartingPositionOfAllPoliceCars()
	{
		// PoliceCar needs at least as many entries as the level has police positions, or indexing
		// fails.
		for (int x = 0; x < game.view.levels.startingPosition.PolicePositions.Length; x++) {
			game.model.police.PoliceCar [x].transform.position = game.view.levels.startingPosition.PolicePositions [x].GetComponent<Transform> ().position;
			game.model.police.PoliceCar [x].transform.rotation = game.view.levels.startingPosition.PolicePositions [x].GetComponent<Transform> ().rotation;
		
		}
	}

	// Funtion to set speeds of Gangster Car and Police Car according to Selected Level

	void setCarSpeedsAccordingToLevel()
	{
		// Bands: levels 0-2 police at 10, 3-5 at 12 plus car 0 capped, 6-7 also car 1, 8 and up
		// also car 2.
		if (game.model.general.selectedLevel < 3) {
			
			// set the speed of all police cars
			for (int x = 0; x < game.view.police_car.car.Length; x++) {
				game.view.police_car.car [x].GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 10f;

			}

		} else if (game.model.general.selectedLevel > 2 && game.model.general.selectedLevel < 6) {

			// set the speed of all police cars
			for (int x = 0; x < game.view.police_car.car.Length; x++) {
				game.view.police_car.car [x].GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 12f;
			}

			SpeedOfFirstCar ();
			
		} else if (game.model.general.selectedLevel > 5 && game.model.general.selectedLevel < 8) {

			// set the speed of all police cars
			for (int x = 0; x < game.view.police_car.car.Length; x++) {
				game.view.police_car.car [x].GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 12f;
			}

			SpeedOfFirstCar ();
			SpeedOfSecondCar();
			
		} else if (game.model.general.selectedLevel > 7) {

			// set the speed of all police cars
			for (int x = 0; x < game.view.police_car.car.Length; x++) {
				game.view.police_car.car [x].GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = 12f;
			}

			SpeedOfFirstCar ();
			SpeedOfSecondCar();
			SpeedOfThirdCar();
		}

	}

	// Function to set speed of First Car Gangster/Regard
	void SpeedOfFirstCar()
	{
		// These caps apply to the player-side car slots, limiting them on harder levels so police
		// at 12 can catch up.
		game.view.gangster_car.car [0].GetComponent<EVP.VehicleController> ().maxSpeedForward = 6f;
		game.view.gangster_car.car [0].GetComponent<EVP.VehicleController> ().maxSpeedReverse = 4f;
		game.view.gangster_car.car [0].GetComponent<EVP.VehicleController> ().maxDriveForce = 1200f;
	}

	// Function to set speed of Second Car Gangster/Regard
	void SpeedOfSecondCar()
	{
		game.view.gangster_car.car [1].GetComponent<EVP.VehicleController> ().maxSpeedForward = 8f;
		game.view.gangster_car.car [1].GetComponent<EVP.VehicleController> ().maxSpeedReverse = 6f;
		game.view.gangster_car.car [1].GetComponent<EVP.VehicleController> ().maxDriveForce = 1200f;
	}

	// Function to set speed of Third Car Gangster/Regard
	void SpeedOfThirdCar()
	{
		game.view.gangster_car.car [2].GetComponent<EVP.VehicleController> ().maxSpeedForward = 10f;
		game.view.gangster_car.car [2].GetComponent<EVP.VehicleController> ().maxSpeedReverse = 8f;
		game.view.gangster_car.car [2].GetComponent<EVP.VehicleController> ().maxDriveForce = 1000f;
	}

}
