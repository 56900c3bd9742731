/*
 * Ends the level when the gangster-tagged car reaches this trigger. It freezes the police cars,
 * brakes the player car, turns on the level-end camera, raises the end barriers, clears the door's
 * open request, and calls the controller's LevelComplete seven seconds later. While the car stays
 * inside, the brake is reapplied on every physics step.
 */
using UnityEngine;

public class EndPoint : GameElements {

    public GameObject levelEndBarriers;
    public GameObject levelEndCamera;
    public DoorScaling door;


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "gangster")
        {
			// Invoke finds the method by its name string, so renaming LevelComplete would break
			// this delayed call.
			Invoke ("LevelComplete", 7.0f);            

			stopThePoliceVehicles();
            stopTheGangsterCar();
            activateTheLevelEndCamera();
            game.model.police.isRotation = false;
            levelEndBarriers.GetComponent<LevelEndEffect>().isLevelEndBarrierOn = true;
            door.isOpenRequest = false;
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "gangster")
        {
            stopTheGangsterCar();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "gangster")
        {
        }

    }

	void LevelComplete()
	{
		game.controller.general.LevelComplete ();
	}

    void stopThePoliceVehicles()
    {
        for (int i = 0; i < game.view.levels.startingPosition.PolicePositions.Length; i++)
        {

            game.view.police_car.car[i].GetComponent<UnityEngine.AI.NavMeshAgent>().Stop();
            game.view.police_car.car[i].GetComponent<Rigidbody>().isKinematic = true;

        }
    }

    void stopTheGangsterCar()
    {
        // Indexes car by selectedCar, so car needs an entry for every selectable car.
        game.view.gangster_car.car[game.model.general.selectedCar].GetComponent<EVP.VehicleController>().brakeInput = 1f;
        game.view.gangster_car.car[game.model.general.selectedCar].GetComponent<EVP.VehicleController>().brakeInput = 1f;
    }

    void activateTheLevelEndCamera()
    {
        levelEndCamera.SetActive(true);
    }

}
