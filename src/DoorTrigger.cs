/*
 * Opens the shutter door while the gangster-tagged car is inside this trigger. Entry sets the
 * door's open request, freezes the current level's police cars and plays the shutter sound. Exit
 * clears the request, unfreezes the cars and stops the sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoorTrigger : GameElements {

    public DoorScaling door;


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "gangster")
        {
            door.isOpenRequest = true;
            stopThePoliceVehicles();
            game.controller.sound.PlayShutterSound();
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "gangster")
        {

        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "gangster")
        {
            door.isOpenRequest = false;

            resumeThePoliceVehicles();
            game.controller.sound.StopShutterSound();
        }
    }

    /// <summary>
    /// The loop count comes from the current level's PolicePositions, so car needs at least that
    /// many entries.
    /// </summary>
    void stopThePoliceVehicles()
    {
        for (int i = 0; i < game.view.levels.startingPosition.PolicePositions.Length; i++)
        {
           
            // Both steps are needed to freeze a car: Stop halts the agent's steering, and a
            // kinematic Rigidbody is not moved by forces.
            game.view.police_car.car[i].GetComponent<UnityEngine.AI.NavMeshAgent>().Stop();
            game.view.police_car.car[i].GetComponent<Rigidbody>().isKinematic = true;

        }
    }

    void resumeThePoliceVehicles()
    {
        for (int i = 0; i < game.view.levels.startingPosition.PolicePositions.Length; i++)
        {
    
            // Undoes stopThePoliceVehicles over the same index range, so both loops must cover the
            // same cars.
            game.view.police_car.car[i].GetComponent<UnityEngine.AI.NavMeshAgent>().Resume();
            game.view.police_car.car[i].GetComponent<Rigidbody>().isKinematic = false;

        }
    }

}
